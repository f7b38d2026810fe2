/*
 * Each frame, measures the straight-line distance from other to this object and writes it into t,
 * rounded to one decimal with "/Km" added. At 300 or more it sets the static check to 1 and shows
 * escapeing; below that it sets check to 0 and hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class distance : MonoBehaviour {

    public Transform other;
    public Text t;
    public static int check = 0;
    public GameObject escapeing;
    

    
	void Start () {
	
	}
	
	void Update () {
        double distance = Vector3.Distance(other.position, transform.position);
        double rounded = System.Math.Round(distance, 1);        

        t.text = rounded + "/Km";

        
        // The test uses the unrounded value: 299.96 shows as "300/Km" yet still counts as below.
        if (distance >= 300)
        {
            
            check = 1;
            escapeing.SetActive(true);
        }
        else
        {
            check = 0;
            escapeing.SetActive(false);
        }
	}
}
