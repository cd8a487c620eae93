/*
 * Each frame, eases the camera toward a point relativeHeigth above and zDistance behind its
 * target, taking the Player-tagged object as target when it has none.
 */
using UnityEngine;

public class MarbleCamera : MonoBehaviour 
{
	public Transform target;
	
	public float relativeHeigth = 9f;
	public float zDistance = 10f;
	public float dampSpeed = 1f;
	
	// Update is called once per frame
	void Update () 
	{
		if (target) 
		{
			Vector3 targetPosition = target.position + new Vector3(0f, relativeHeigth, -zDistance);
			// The Lerp fraction deltaTime*dampSpeed closes that share of the remaining gap each
			// frame.
			transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * dampSpeed);
		}
		else if (GameObject.FindGameObjectWithTag("Player")) 
		{
			target = GameObject.FindGameObjectWithTag("Player").transform;
		}
	}
}
