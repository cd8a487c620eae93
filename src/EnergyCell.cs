/*
 * When a Player-tagged rigidbody enters, this pickup plays a sound, adds Score, counts one energy
 * cell and removes itself.
 */
using UnityEngine;

public class EnergyCell : MonoBehaviour 
{
	public int Score = 1;
	
	void OnTriggerEnter(Collider Col) 
	{
		if (Col.rigidbody.tag == "Player") 
		{
			MusicManager.MM.FoundEnergyCellSound ();
			GameManager.GM.AddHighScore(Score);
			GameManager.GM.AddEnergyCell ();
			Destroy (this.gameObject);
		}
	}
}
