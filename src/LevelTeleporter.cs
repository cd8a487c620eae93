/*
 * Level exit that arms itself once three energy cells are found and enables a named effect object
 * to show it. When the Player-tagged ball then enters, time stops and a win state is set. In the
 * full game it also opens its panel, awards up to four stars saved under keys built from the level
 * index, and unlocks the next level. The lite game only sets the state and unlocks.
 */
using UnityEngine;

public class LevelTeleporter : MonoBehaviour 
{
	private int Level;
	private int NextLevel;
	private bool Aktiv;
	private GameObject TeleportEmmiter;
	private bool LiteVersion;
	
	private int StarCount;
	
	public GameObject TeleporterPanel;
	public GameObject Star1;
	public GameObject Star2;
	public GameObject Star3;
	public GameObject Star4;
	
	
	void Start() 
	{
		// Level is the loaded scene's build index, so the save keys and the limits 20 and 6 are
		// build indices.
		Level = Application.loadedLevel; 
		NextLevel = Level + 1;
		
		// Looked up by name at Start; GameObject.Find returns only active objects, so the effect
		// must be active until it is hidden here.
		TeleportEmmiter = GameObject.Find ("CFXM3_MagicAura_B_Runic");
		
		
		
		TeleportEmmiter.SetActive(false);
		
		LiteVersion = GameManager.GM.LiteVersion;
		
		NGUITools.SetActive (Star1, false);
		NGUITools.SetActive (Star2, false);
		NGUITools.SetActive (Star3, false);
		NGUITools.SetActive (Star4, false);
		NGUITools.SetActive (TeleporterPanel, false);
	}
	
	void Update () 
	{
		if (!Aktiv) 
		{
			if (GameManager.GM.FoundedEnergyCell >= 3) 
			{
				Aktiv = true;
				TeleportEmmiter.SetActive(true);
				Debug.Log ("Teleporter aktiviert");
			}
		}
	}

	void OnTriggerEnter(Collider Col) 
	{
		if(Aktiv)
		{
			if (Col.rigidbody.tag == "Player") 
			{
				Time.timeScale = 0f;
				
				if (!LiteVersion) 
				{
					NGUITools.SetActive (TeleporterPanel, true);
				
					// Stern 1 => Keiner ist gestorben!
					if (GameManager.GM.NotDedth) 
					{
						SaveMe.SaveInt ("Level" + Level + "Stern1", 1);
						StarCount++;
						NGUITools.SetActive (Star1, true);
					}
				
					// Stern 2 => Alle Zylinder gefunden.
					if (GameManager.GM.FoundedEnergyCell >= GameManager.GM.TotalEnergyCell) 
					{
						SaveMe.SaveInt ("Level" + Level + "Stern2", 1);
						StarCount++;
						NGUITools.SetActive (Star2, true);
					}
				
					// Stern 3 => Alle Batterien gefunden.
					if (GameManager.GM.FoundedBattery >= GameManager.GM.TotalBattery) 
					{
						SaveMe.SaveInt ("Level" + Level + "Stern3", 1);
						StarCount++;
						NGUITools.SetActive (Star3, true);
					}
				
					// Stern 4 => wenn schon 3 Sterne vorhanden sind.
					if (StarCount >= 3) 
					{
						SaveMe.SaveInt ("Level" + Level + "Stern4", 1);
						NGUITools.SetActive (Star4, true);
					}
				
				
					// At index 20 or above, gewonnenGame is set and no next level is unlocked.
					if (Level >= 20) 
					{
						GameManager.GM.gameState = GameState.gewonnenGame;
					}
					else
					{
						GameManager.GM.gameState = GameState.gewonnen;
						SaveMe.SaveBool ("Level" + NextLevel + "Aktiv", true);
					}
				}
				else 
				{
					if (Level >= 6) 
					{
						GameManager.GM.gameState = GameState.gewonnenLite;
					}
					else
					{
						GameManager.GM.gameState = GameState.gewonnen;
						SaveMe.SaveBool ("Level" + NextLevel + "Aktiv", true);
					}
				}
			}
		}
	}
}
