/*
 * Respawns any Player-tagged ball entering this trigger, except one named HavyBall(Clone).
 */
using UnityEngine;

public class DeadBox : MonoBehaviour
{

	void OnTriggerEnter(Collider Col) 
	{
		if (Col.rigidbody != null && Col.rigidbody.tag == "Player" && Col.rigidbody.name != "HavyBall(Clone)" ) 
		{
			GameManager.GM.RespawnBall ();
		}
	}
}
