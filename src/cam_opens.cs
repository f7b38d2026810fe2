/*
 * When a collider whose GameObject is named exactly "Sedan (1)" enters this trigger, hides pl1 and
 * car1 and shows car and pl; it ignores any other collider.
 */
using UnityEngine;

public class cam_opens : MonoBehaviour
{
    public GameObject car;
    public GameObject car1;
    public GameObject pl;
    public GameObject pl1;

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Sedan (1)")
        {
            pl1.SetActive(false);                        

            car.SetActive(true);                  
            car1.SetActive(false);
            pl.SetActive(true);
                      
        }       

    }   

            
    
}
