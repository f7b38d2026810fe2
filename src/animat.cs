/*
 * About 2 s after the first frame, and on every frame after that, c3 hides im and c and shows c1
 * and s.
 */
using UnityEngine;

public class animat : MonoBehaviour {


    public GameObject c;
    public GameObject c1;    
    public GameObject im;
    public GameObject s;
    
    void c3()
    {
        im.SetActive(false);
        c1.SetActive(true);
        s.SetActive(true);
        c.SetActive(false);                
    }
 
        

	void Start () {
	
	}
	
	void Update () {
        Invoke("c3",2f);        
	}
}
