/*
 * Moves this object through the target points in order, turning smoothly toward each one, and
 * stops after the last. Reaching the first point shows s; reaching the second hides c1 and p and
 * shows c2.
 */
using UnityEngine;

public class enemy : MonoBehaviour {

    public Transform Myself;

    public GameObject c1;
    public GameObject p;
    public GameObject c2;
    public GameObject s;


    public AudioClip[] footstepSound;
   

    public Transform[] target = new Transform[3];    
    public float Speed = 12.0f;
    public Vector3 targetPosition;
    public int c;
    public GameObject cameras;

   

	
	void Start () {




    }

    
	

	void Update () {
        // c counts the points already reached; once it equals the array length Update does nothing
        // more, which with three targets happens after the third.
        if (c == target.Length) return;
        if (c == 0)
        {

            targetPosition = target[c].position;
        }
        else
        {
            targetPosition = target[c].position;
        }

        // Flattening the target to this object's own height keeps both the movement and the look
        // direction horizontal.
        targetPosition.y = transform.position.y;

        


			Quaternion targetrotation = Quaternion.LookRotation ((targetPosition - transform.position).normalized);
			// Lerp by deltaTime × 5 closes part of the remaining angle each frame, so the turn
			// eases in instead of snapping.
			transform.rotation = Quaternion.Lerp (transform.rotation, targetrotation, Time.deltaTime * 5f);

			// The step is capped at Speed × deltaTime: at the default 12 and 60 frames per second,
			// that is 0.2 units per frame.
			transform.position = Vector3.MoveTowards (transform.position, targetPosition, (Time.deltaTime * Speed));

			// MoveTowards returns the target itself once it is within one step, so this equality
			// is reached.
			if (transform.position == targetPosition) {
				c = c + 1;
                if (c == 1)
                {
                    s.SetActive(true);
                }    
                

                if (c == 2)
                {
                	c1.SetActive(false);
				    p.SetActive(false);
                    c2.SetActive(true);                        
                }                       
			}

        }     




  
}
