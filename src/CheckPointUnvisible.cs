/*
 * Hides its own renderer on wake; when a Player-tagged rigidbody enters, the respawn point becomes
 * this position raised one unit.
 */
using UnityEngine;

public class CheckPointUnvisible : MonoBehaviour 
{
	void Awake() 
	{
		gameObject.renderer.enabled = false;
	}

	void OnTriggerEnter(Collider Col) 
	{
		if (Col.rigidbody.tag == "Player" ) 
		{
			GameManager.GM.RespawnPosition = new Vector3 (transform.position.x, transform.position.y + 1, transform.position.z);
			Debug.Log ("CheckPoint gesetzt!");
		}
	}
}
