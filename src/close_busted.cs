/*
 * When the object named exactly "PoliceCar (1)" enters this trigger, prints a line and shows bar
 * and tx; nothing here hides them again.
 */
using UnityEngine;

public class close_busted : MonoBehaviour {

    public GameObject bar;
    public GameObject tx;
    
   

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "PoliceCar (1)")
        {   
            print("asdfdfsdfsdfsdffffffffffffffffffffffffffffffff");
            bar.SetActive(true);
            tx.SetActive(true);

        }
    }




	
}
