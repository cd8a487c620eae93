/*
 * A trigger pickup that plays a sound, adds its score and battery values, then destroys itself.
 */
using UnityEngine;

public class Battery : MonoBehaviour {
	public int Score=1;
	public int BatteryScore=1;
	
	void OnTriggerEnter(Collider Col)
	{
		
			
			// The tag is read from the collider's attached rigidbody object, not the collider's
			// own object.
			if(Col.rigidbody.tag=="Player")
			{
				MusicManager.MM.FoundBatterySound();
				GameManager.GM.AddHighScore(Score);
				GameManager.GM.AddBattery(BatteryScore);
				Destroy(this.gameObject);
			}

	}


}
