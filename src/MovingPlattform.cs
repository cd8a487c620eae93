/*
 * Moves this platform between target1 and target2 at about speed units per second, starting toward
 * target1 and turning back when its trigger meets a Stopper1 or Stopper2 collider.
 */
using UnityEngine;

public class MovingPlattform : MonoBehaviour
{
	public Transform target1;
	public Transform target2;
	private Transform CurrentTarget;
	public float speed = 1f;
	
	// Use this for initialization
	void Start () 
	{
		CurrentTarget = target1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		float distance = Vector3.Distance (transform.position, CurrentTarget.position);
		if (distance > 0f) 
		{
			// Dividing by distance makes each step about speed*deltaTime; near the target the
			// fraction passes 1, and Lerp clamps it so the platform stops exactly there.
			transform.position = Vector3.Lerp (transform.position, CurrentTarget.position, Time.deltaTime * speed / distance);
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.tag == "Stopper1") 
		{
			CurrentTarget = target2;
		}
		else if (other.tag == "Stopper2") 
		{
			CurrentTarget = target1;
		}
	}
}
