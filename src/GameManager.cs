/*
 * Singleton that runs one level: it counts cells, batteries, score and lives, forwards each change
 * to GameGUI, and spawns or swaps the player ball. Triggers call RespawnBall to kill the ball and
 * ChangeBall to swap its kind; both start the SpawnBall coroutine, which acts on the Player-tagged
 * ball. The state methods at the end set gameState together with Time.timeScale, and MenuManager
 * polls that state each frame to open its panels.
 */
using UnityEngine;
using System.Collections;

// GameState verwenden
public class GameManager : MonoBehaviour 
{
	
	/// <summary>
	/// Set in Awake; other scripts reach the manager only through this field, so if two exist,
	/// whichever wakes last is used.
	/// </summary>
	public static GameManager GM;
	
	//GameState
	public GameState gameState;
	
	// Living
	public int TotalEnergyCell;
	public int FoundedEnergyCell;
	public int TotalBattery;
	public int FoundedBattery;
	
	/// <summary>
	/// Battery points not yet turned into a life; after each AddBattery it stays below
	/// BatteryScoreForLive unless a single pickup is worth at least twice that.
	/// </summary>
	private int BatteryScore;
	
	// GUI
	private int Lives;
	private int Scores;
	
	
	// Ball Prefabs
	public Transform StandardBallPrefAb;
	public Transform SpeedBallPrefAb;
	public Transform HavyBallBallPrefAb;
	public Transform WaterBallPrefAb;
	public Transform MagnetBallPrefAb;
	public Transform ExplosionPrefAb;
	public Transform WiderbelebungPrefAb;
	public Transform ChangeBallPrefAb;
	public Transform SFX_LiveFoundPrefAb;
	public bool LiteVersion = false;
	
	// Settings
	public int BatteryScoreForLive = 20;
	/// <summary>
	/// Cleared by SpawnBall when a life is lost and a respawn follows; LevelTeleporter awards its
	/// first star only while this is still true.
	/// </summary>
	public bool NotDedth = true;

	public int LivesMax = 5;


	public Vector3 StartPosition = new Vector3 (0, 1, 0);
	public Vector3 RespawnPosition = new Vector3 (0, 1, 0);
	public Vector3 CurrentPosition = new Vector3 (0, 1, 0);
	
	
	/// <summary>
	/// Ball kind: 1 standard, 2 HavyBall, 3 speed, 4 water, 5 magnet, matching the prefab branches
	/// in SpawnBall; any other value spawns no ball.
	/// </summary>
	public int BallArt = 1;
	
	
	
	void Awake() 
	{
		GM = this;
		LiteVersion = false;
	}
	
	void Start() 
	{
		// Totals count the tagged objects present at Start, so cells or batteries created later
		// are not included.
		TotalEnergyCell = GameObject.FindGameObjectsWithTag("EnergyCell").Length;
		TotalBattery = GameObject.FindGameObjectsWithTag ("Battery").Length;
		
		FoundedEnergyCell = 0;
		FoundedBattery = 0;
		BatteryScore = 0;
		Scores = 0;
		
		// Lives starts at LivesMax for each level, and the label is set directly here.
		Lives = LivesMax;
		GameGUI.GG.SetLives (LivesMax);
		GameGUI.GG.SetTotalEnergyAndBattery (TotalBattery, TotalEnergyCell);
		SaveMe.SaveInt("SavedStandardBall", 1);
		
		GameStart ();
	}

	
	public void RespawnBall() 
	{
		StartCoroutine(SpawnBall (false));
	}
	
	public void ChangeBall(int ChangigBall) 
	{
		BallArt = ChangigBall;
		StartCoroutine(SpawnBall (true));
	}
	
	/// <summary>
	/// With Change, replaces the ball in place with the BallArt kind. Otherwise it explodes the
	/// ball, takes a life, and either respawns that kind at RespawnPosition one second later or
	/// ends the game.
	/// </summary>
	IEnumerator SpawnBall(bool Change)
	{
		//! Wo ist die Kugel JETZT
		GameObject CurrentBall = GameObject.FindGameObjectWithTag("Player");
		// No ball tagged Player while a respawn is under way: it spawns the BallArt just set.
		if (CurrentBall == null) yield break;
		Vector3 CurrentBallPosition = CurrentBall.transform.position;
		
		if (Change)
		{
			MusicManager.MM.ChangeBallSound();
			
			// The effect and the new ball use the position read before the old ball is destroyed.
			Instantiate(ChangeBallPrefAb, CurrentBallPosition, Quaternion.identity);
			Destroy(CurrentBall);
			
			
			if (BallArt == 1) 
			{
				Instantiate(StandardBallPrefAb, CurrentBallPosition, Quaternion.identity);
			}
			
			if (BallArt == 2) 
			{
				Instantiate(HavyBallBallPrefAb, CurrentBallPosition, Quaternion.identity);
			}
			
			if (BallArt == 3) 
			{
				Instantiate(SpeedBallPrefAb, CurrentBallPosition, Quaternion.identity);
			}
			
			if (BallArt == 4) 
			{
				Instantiate(WaterBallPrefAb, CurrentBallPosition, Quaternion.identity);
			}
			
			if (BallArt == 5) 
			{
				Instantiate(MagnetBallPrefAb, CurrentBallPosition, Quaternion.identity);
			}
		}
		else
		{
		
		MusicManager.MM.DestroyBallSound();
		
		//! Explosion auf der Kugel
		Instantiate(ExplosionPrefAb, CurrentBallPosition, Quaternion.identity);
		
		//! Kugel zerstören
		// Untagged, so a second lethal trigger in the same step finds no ball to kill.
		CurrentBall.tag = "Untagged";
		Destroy(CurrentBall);
		
		//! Leben abziehen
		if (GM.DestroyLives()) 
		{
			GM.NotDedth = false;
			
			// WaitForSeconds counts scaled time, so the respawn waits as long as Time.timeScale is
			// zero.
			yield return new WaitForSeconds(1.0f);
			
			if (BallArt == 1) 
			{
				Instantiate(StandardBallPrefAb, RespawnPosition, Quaternion.identity);
			}
			
			if (BallArt == 2) 
			{
				Instantiate(HavyBallBallPrefAb, RespawnPosition, Quaternion.identity);
			}
			
			if (BallArt == 3) 
			{
				Instantiate(SpeedBallPrefAb, RespawnPosition, Quaternion.identity);
			}
			
			if (BallArt == 4) 
			{
				Instantiate(WaterBallPrefAb, RespawnPosition, Quaternion.identity);
			}
			
			if (BallArt == 5) 
			{
				Instantiate(MagnetBallPrefAb, RespawnPosition, Quaternion.identity);
			}
			
			MusicManager.MM.RespawnBallSound();
			Instantiate(WiderbelebungPrefAb, RespawnPosition, Quaternion.identity);
		}
		else 
		{
			GM.GameOver();
			Debug.Log("GameOver");
		}
		
		}
	}
	
	public void AddHighScore(int Score) 
	{
		Scores = Scores + Score;
		GameGUI.GG.SetScores (Scores);
	}
	
	/// <summary>
	/// Example with BatteryScoreForLive 20: pickups worth 15 and then 10 make 25, so a life is
	/// added and 5 carries over. The 1000 bonus is paid on every pickup once FoundedBattery reaches
	/// TotalBattery.
	/// </summary>
	public void AddBattery(int SelectedBatteryScore) 
	{
		FoundedBattery++;
		BatteryScore = BatteryScore + SelectedBatteryScore;
		if (BatteryScore >= BatteryScoreForLive) 
		{
			AddLives();
			BatteryScore = BatteryScore - BatteryScoreForLive;
		}
		if (FoundedBattery >= TotalBattery) 
		{
			AddHighScore(1000);
		}
		GameGUI.GG.SetBattery (FoundedBattery);
	}
	
	public void AddEnergyCell() 
	{
		FoundedEnergyCell++;
		GameGUI.GG.SetEnergyCell (FoundedEnergyCell);
	}
	
	
	public void AddLives() 
	{
		// Reads the Player-tagged ball's position for the effect, so a ball must exist when this
		// is called.
		GameObject CurrentBall = GameObject.FindGameObjectWithTag("Player");
		Vector3 CurrentBallPosition = CurrentBall.transform.position;
		
		MusicManager.MM.AddLiveSound();
		Instantiate(SFX_LiveFoundPrefAb, CurrentBallPosition, Quaternion.identity);
		
		// At or above the cap a life is still added, scoring 1350 instead of 350, so Lives can go
		// past LivesMax.
		if (Lives >= LivesMax) 
		{
			AddHighScore(1350);
			Lives++;	
		}
		else 
		{
			Lives++;
			AddHighScore(350);
		}
		GameGUI.GG.SetLives (Lives);
	}
		
	public bool DestroyLives()
	{
		// Returns false once Lives reaches zero, for example going from 1 to 0, and then leaves
		// the label as it was; SpawnBall treats false as game over.
		Lives--;
		Debug.Log ("Lives: " + Lives);
		if (Lives <= 0) 
		{
			return false;
		}
		
		GameGUI.GG.SetLives (Lives);
		return true;
	}
	
	/// <summary>
	/// Each state method pairs a state with a time scale: 1 for playing, 0 for pause, loss and win.
	/// </summary>
	public void GameStart() 
	{
		gameState = GameState.playing;
		Time.timeScale = 1f;
	}
	
	public void GamePause() 
	{
		gameState = GameState.pause;
		Time.timeScale = 0f;
	}
	
	public void GameOver() 
	{
		Debug.Log ("GameOver from GameManager");
		gameState = GameState.verlohren;
		Time.timeScale = 0f;		
	}

	public void GameWinner() 
	{
		gameState = GameState.gewonnen;
		Time.timeScale = 0f;		
	}
	

}
