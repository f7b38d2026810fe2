using UnityEngine;

/// <summary>
/// Holds no behaviour; both Unity messages are empty.
/// </summary>
public class lock_car : MonoBehaviour {



	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
