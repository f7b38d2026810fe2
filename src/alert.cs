/*
 * Blinks alert1 while distance.check is 1, one second on and one second off. It also hides chas,
 * first about 4 s after the first frame and then on every frame after that.
 */
using UnityEngine;

public class alert: MonoBehaviour {

    public GameObject alert1;
    public GameObject chas;
    int ch = 1;



	void Start () {
	}
	
	void Update () {
	
        if (distance.check == 1 && ch==1)
        {
            // Setting ch to 2 stops Update from starting a second blink loop on each frame;
            // alt_off sets it back to 1 once the flag drops.
            ch = 2;
            alt_on();
        }
               
        Invoke("chaseoff", 4f);
        
	}

    void chaseoff()
    {
        chas.SetActive(false);
    }    


    void alt_on()
    {
        alert1.SetActive(true);
        Invoke("alt_off", 1f);
    }

    void alt_off()
    {
        alert1.SetActive(false);
        if (distance.check == 1)
        {            
            Invoke("alt_on", 1f);
        }
        else
        {
            ch = 1;
        }
        
    }    

}
