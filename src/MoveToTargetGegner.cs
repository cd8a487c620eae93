/*
 * Enemy that glides between two targets, turning at Stopper-tagged triggers. When the
 * Player-tagged ball touches it, it gives 250 points, plays a sound, spawns an effect, bounces the
 * ball upward and removes itself.
 */
using UnityEngine;

public class MoveToTargetGegner : MonoBehaviour 
{
	public Transform target1;
	public Transform target2;
	private Transform CurrentTarget;
	
	public Transform GegnerDeadEffectPrefAb;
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
			// A fraction of speed*deltaTime/distance moves about speed units per second: at
			// distance 4, speed 1 and 60 fps, it moves 1/60 of a unit.
			transform.position = Vector3.Lerp (transform.position, CurrentTarget.position, Time.deltaTime * speed / distance);
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.rigidbody != null && other.rigidbody.tag == "Player") 
		{
			GameManager.GM.AddHighScore (250); // Add Score bei ToDeath
			MusicManager.MM.DestroyBallSound();
			Instantiate(GegnerDeadEffectPrefAb, transform.position, Quaternion.identity);
			other.rigidbody.AddForce(Vector3.up * 4.5f, ForceMode.Impulse);
			Destroy (this.gameObject);
		}
		
		// Yaw is set to -90 or 90 degrees so the enemy faces the new target.
		if (other.tag == "Stopper1") 
		{
			transform.eulerAngles = new Vector3(0, -90, 0);
			CurrentTarget = target2;
		}
		else if (other.tag == "Stopper2") 
		{
			transform.eulerAngles = new Vector3(0, 90, 0);
			CurrentTarget = target1;
		}
	}
}
