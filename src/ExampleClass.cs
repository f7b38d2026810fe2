/*
 * Each frame, moves the object toward the transforms in target one after another, turning to face
 * each at its own height, and stops after reaching the last.
 */
using UnityEngine;

public class ExampleClass: MonoBehaviour {
	public Transform Myself;
	public AudioClip[] footstepSound;
	public static float Speed = 16f;
	public Vector3 targetPosition;
	public int c = 0;
	public GameObject cameras;
	public Transform[] target = new Transform[3];

	void Start() {
	}

	void Update() {
		// c counts waypoints reached; once it equals the array length, Update does nothing more.
		if(c == target.Length) return;
		
		if(c == 0){
			targetPosition = target[c].position;
		}
		else
		{
			targetPosition = target[c].position;
		}
		
		
		// Matching the current height keeps movement and turning horizontal.
		targetPosition.y=transform.position.y;
		
		Quaternion targetrotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
		transform.rotation = Quaternion.Lerp(transform.rotation, targetrotation ,Time.deltaTime * 5f);
		
		// Speed is static, so every ExampleClass shares one value.
		transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * Speed);
		
		// Exact equality works because MoveTowards returns the target itself once it is within one
		// step.
		if(transform.position == targetPosition){
			c++;
		}
	}	
}
