/*
 * Singleton reached through MM, which is set in Awake. It plays sound effects through this
 * object's AudioSource with PlayOneShot, so overlapping effects do not cut each other off.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour 
{
	public static MusicManager MM;
	public AudioClip FoundBattery;
	public AudioClip FoundEnergyCell;
	public AudioClip FoundSecreet;
	public AudioClip ChangeBall;
	public AudioClip RespawnBall;
	public AudioClip DestroyBall;
	public AudioClip CheckPoint;
	public AudioClip AddLive;
	
	void Awake() 
	{
		MM = this;
	}
	
	public void FoundBatterySound () 
	{
		// Every method here needs an AudioSource component on this object.
		audio.PlayOneShot(FoundBattery);
	}
	
	public void CheckPointSound () 
	{
		audio.PlayOneShot(CheckPoint);
	}
	
	public void FoundEnergyCellSound () 
	{
		audio.PlayOneShot(FoundEnergyCell);
	}
	
	public void DestroyBallSound () 
	{
		audio.PlayOneShot(DestroyBall);
	}
	
	public void RespawnBallSound () 
	{
		audio.PlayOneShot(RespawnBall);
	}
	
	public void AddLiveSound () 
	{
		audio.PlayOneShot(AddLive);
	}
	
	public void ChangeBallSound () 
	{
		audio.PlayOneShot(ChangeBall);
	}


}
