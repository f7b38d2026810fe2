/*
 * From about 2 s after the first frame, keeps cam1 active and cam2 inactive.
 */
using UnityEngine;

public class cameras : MonoBehaviour {

    public GameObject cam1;
    public GameObject cam2;

	void Start () {
	
        
	}
	
	void Update () {
        Invoke("camoff",2f);
        
	}

    void camoff()
    {
        cam1.SetActive(true);
        cam2.SetActive(false);
    }
}
