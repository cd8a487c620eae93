/*
 * One-time pickup saved under the SavedSpeedBall key. On wake it removes itself if already saved.
 * On pickup it stores the flag, shows ChangeButton and the found panel, plays a sound, removes
 * itself and sets the time scale to zero.
 */
using UnityEngine;

public class FoundBallJump : MonoBehaviour
{
	
	public GameObject FoundedBall;
	public GameObject ChangeButton;
	private int Balltest;
	
	void Awake ()
	{
		Balltest = SaveMe.LoadInt("SavedSpeedBall");
		
		Debug.Log (Balltest);
		if (Balltest >= 1) 
		{
			Destroy(this.gameObject);
		}
	}


	void OnTriggerEnter(Collider Col) 
	{
		Debug.Log (Balltest);
		if (Col.rigidbody.tag == "Player") 
		{
			// Save
			SaveMe.SaveInt("SavedSpeedBall", 1);
			
			// Activate Bonus
			ChangeButton.SetActive(true);
			NGUITools.SetActive(FoundedBall, true);
			MusicManager.MM.FoundEnergyCellSound ();
			Destroy (gameObject);
			Time.timeScale = 0f;
			
		}
		
	}
}
