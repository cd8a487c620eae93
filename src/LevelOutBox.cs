/*
 * Respawns any Player-tagged ball entering this trigger, which costs a life.
 */
using UnityEngine;

public class LevelOutBox : MonoBehaviour
{		
	void OnTriggerEnter(Collider Col) 
	{
		if (Col.rigidbody != null && Col.rigidbody.tag == "Player" ) 
		{
			GameManager.GM.RespawnBall();
		}
	}
}
