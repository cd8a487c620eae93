/*
 * Each test clears PlayerPrefs, axes and stick, loads a level and runs one frame so every script
 * has had Start. It then feeds action lines through Engine.Do and checks labels, panels, game
 * state, saved prefs and printed output. Play captures the console, so sound names and log lines
 * can be compared as text. The Ball property finds whichever ball is active, which after a respawn
 * or a change is a "(Clone)" object, and after game over is none.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share statics (GameManager.GM, Time, PlayerPrefs), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/JOBS.md, through the example's scene and frame loop.
public class JobTests
{
	static GameManager GM { get { return GameManager.GM; } }
	static GameObject Ball { get { return GameObject.FindGameObjectWithTag("Player"); } }

	/// <summary>
	/// Each key given is saved as 1, e.g. "SavedHavyBall" to start with that ball unlocked. Axes
	/// and stick persist across frames and tests, so both are zeroed before loading.
	/// </summary>
	static void Load(int level, params string[] saved)
	{
		PlayerPrefs.DeleteAll();
		foreach (string key in saved) PlayerPrefs.SetInt(key, 1);
		Input.axes.Clear();
		Engine.Do("stick 0 0");
		Engine.Load(level);
		Engine.Frame();
	}

	/// <summary>
	/// The old writer is restored even when an action throws, so a failing test does not swallow
	/// later output.
	/// </summary>
	static string Play(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { foreach (string line in lines) Engine.Do(line); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>
	/// Throws if the label is inactive or gone, since Find sees only active objects.
	/// </summary>
	static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }
	static bool Shown(string name) { return GameObject.Find(name); }

	[Fact]
	public void StartLevel()
	{
		// Set to 0 first so the assert below shows that starting a level sets the time scale back
		// to 1.
		Time.timeScale = 0f;
		Load(3);
		Assert.Equal(3, GM.TotalEnergyCell);
		Assert.Equal(2, GM.TotalBattery);
		Assert.Equal(0, GM.FoundedEnergyCell);
		Assert.Equal("5", Label("LabelLives"));
		// Starting a level saves the standard ball as unlocked.
		Assert.Equal(1, PlayerPrefs.GetInt("SavedStandardBall"));
		Assert.Equal(GameState.playing, GM.gameState);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("Panel_Pause") || Shown("Panel_Teleporter") || Shown("Panel_GameOver") || Shown("Panel_Ballgefunden"));
		Assert.True(Shown("GuiLeft") && Shown("GuiRight"));
	}

	[Fact]
	public void RollBall()
	{
		Load(1);
		Play("axis Horizontal 1", "frames 1");
		Assert.True(Ball.GetComponent<Rigidbody>().velocity.x > 0f);
		// The horizontal axis persists, so it is zeroed before checking that the stick alone moves
		// the ball along z.
		Play("axis Horizontal 0", "stick 0 1", "frames 1");
		Assert.True(Ball.GetComponent<Rigidbody>().velocity.z > 0f);
	}

	[Fact]
	public void Jump()
	{
		Load(1);
		Rigidbody body = Ball.GetComponent<Rigidbody>();
		// The jump sound's log line is the only output of that frame.
		Assert.Equal("Jump", Play("key Jump", "frames 1").Trim());
		Play("key Jump", "frames 1");
		// After two presses without landing y is 4.5; after land, the touch button brings it to 9.
		Assert.Equal(4.5f, body.velocity.y);
		Play("land", "touch TouchJump");
		Assert.Equal(9f, body.velocity.y);
	}

	[Fact]
	public void CollectEnergyCell()
	{
		Load(1);
		Play("enter EnergyCell1", "enter EnergyCell2", "frames 1");
		// Two of three cells leave the teleporter aura hidden; the third shows it, turns the big
		// battery label green and brings the score to 3 × 100 = 300.
		Assert.False(Shown("CFXM3_MagicAura_B_Runic"));
		Play("enter EnergyCell3", "frames 1");
		Assert.Equal("3", Label("LabelBigBatterie"));
		Assert.Equal(Color.green, GameObject.Find("LabelBigBatterie").GetComponent<UILabel>().color);
		Assert.Equal("300", Label("LabelScores"));
		Assert.False(Shown("EnergyCell3"));
		Assert.True(Shown("CFXM3_MagicAura_B_Runic"));
	}

	[Fact]
	public void CollectBattery()
	{
		Load(1);
		Play("enter Battery1");
		Assert.Equal("1", Label("LabelBatterie"));
		Assert.Equal("10", Label("LabelScores"));
		Play("enter Battery2");
		Assert.Equal("6", Label("LabelLives"));
		Assert.Equal((10 + 10 + 1350 + 1000).ToString(), Label("LabelScores"));
	}

	[Fact]
	public void BatteryRules()
	{
		Load(1);
		// With the threshold at 20: 15 gives no life, 10 more gives one, 15 more gives one, and 45
		// at once still gives only one.
		GM.BatteryScoreForLive = 20;
		GM.AddBattery(15);
		Assert.Equal("5", Label("LabelLives"));
		GM.AddBattery(10);
		Assert.Equal("6", Label("LabelLives"));
		Assert.Equal("2350", Label("LabelScores"));
		GM.AddBattery(15);
		Assert.Equal("7", Label("LabelLives"));
		GM.AddBattery(45);
		Assert.Equal("8", Label("LabelLives"));
		Load(1);
		Play("enter DeadBox", "enter DeadBox");
		GM.AddLives();
		Assert.Equal("350", Label("LabelScores"));
	}

	[Fact]
	public void DieRespawnAndCheckPoint()
	{
		Load(1);
		Assert.False(GameObject.Find("CheckPoint").renderer.enabled);
		// After the checkpoint, LevelOutBox costs a life and respawns a clone at (0, 1, 10), one
		// unit above the checkpoint.
		Play("enter CheckPoint", "enter LevelOutBox");
		Assert.Equal("4", Label("LabelLives"));
		Assert.False(GM.NotDedth);
		Assert.True(Shown("Explosion(Clone)"));
		Assert.Equal("StandardBall(Clone)", Ball.name);
		Assert.Equal(new Vector3(0f, 1f, 10f), Ball.transform.position);
		// With ball 2 in play, DeadBox costs no life but LevelOutBox does, and the respawn keeps
		// the changed ball.
		GM.ChangeBall(2);
		Play("enter DeadBox");
		Assert.Equal("4", Label("LabelLives"));
		Play("enter LevelOutBox");
		Assert.Equal("3", Label("LabelLives"));
		Assert.Equal("HavyBall(Clone)", Ball.name);
		Assert.Equal("", Play("enter DeadBox Gegner", "enter LevelOutBox Gegner"));
	}

	[Fact]
	public void LastLifeIsGameOver()
	{
		Load(1);
		// Five deaths from five lives end the game and leave no ball.
		Play("enter DeadBox", "enter DeadBox", "enter DeadBox", "enter DeadBox", "enter DeadBox", "frames 1");
		Assert.Equal(GameState.verlohren, GM.gameState);
		Assert.True(Shown("Panel_GameOver"));
		Assert.False(Ball);
	}

	[Fact]
	public void EnemyWalksTurnsAndDies()
	{
		Load(1);
		Transform enemy = GameObject.Find("Gegner").transform;
		// The enemy heads toward lower x first; Stopper1 turns it to yaw -90, Stopper2 to yaw 90.
		Play("frames 10");
		Assert.True(enemy.position.x < 5f);
		Play("enter Gegner Stopper1");
		float x = enemy.position.x;
		Play("frames 10");
		Assert.True(enemy.position.x > x);
		Assert.Equal(new Vector3(0f, -90f, 0f), enemy.eulerAngles);
		Play("enter Gegner Stopper2", "frames 10");
		Assert.Equal(new Vector3(0f, 90f, 0f), enemy.eulerAngles);
		// Touching the enemy prints only DestroyBall, scores 250, sends the ball up at 4.5 and
		// replaces the enemy with its effect.
		Assert.Equal("DestroyBall", Play("enter Gegner").Trim());
		Assert.Equal("250", Label("LabelScores"));
		Assert.Equal(4.5f, Ball.GetComponent<Rigidbody>().velocity.y);
		Assert.True(Shown("GegnerDeadEffect(Clone)"));
		Assert.False(Shown("Gegner"));
	}

	[Fact]
	public void PlatformShuttles()
	{
		Load(1);
		Transform platform = GameObject.Find("Plattform").transform;
		Play("frames 10");
		Assert.True(platform.position.x < 5f);
		Play("enter Plattform Stopper1");
		float x = platform.position.x;
		Play("frames 10");
		Assert.True(platform.position.x > x);
		Play("enter Plattform Stopper2");
		x = platform.position.x;
		Play("frames 10");
		Assert.True(platform.position.x < x);
	}

	[Fact]
	public void FinishLevel()
	{
		Load(4);
		// Collecting everything in level 4 earns all four stars, saved as Level4Stern1 to 4,
		// unlocks level 5 and stops time.
		Play("enter EnergyCell1", "enter EnergyCell2", "enter EnergyCell3", "enter Battery1", "enter Battery2", "frames 1", "enter LevelTeleporter");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(GameState.gewonnen, GM.gameState);
		Assert.True(Shown("Panel_Teleporter") && Shown("Star1") && Shown("Star2") && Shown("Star3") && Shown("Star4"));
		for (int star = 1; star <= 4; star++) Assert.Equal(1, PlayerPrefs.GetInt("Level4Stern" + star));
		Assert.Equal(1, PlayerPrefs.GetInt("Level5Aktiv"));
	}

	[Fact]
	public void TeleporterRules()
	{
		Load(1);
		// With a cell missing the teleporter does nothing; after a death and the last cell only
		// Star2 shows, and one battery without a death gives Star1 and Star2.
		Play("enter EnergyCell1", "enter EnergyCell2", "frames 1", "enter LevelTeleporter");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("Panel_Teleporter"));
		Play("enter DeadBox", "enter EnergyCell3", "frames 1", "enter LevelTeleporter");
		Assert.False(Shown("Star1") || Shown("Star3") || Shown("Star4"));
		Assert.True(Shown("Star2"));
		Load(1);
		Play("enter EnergyCell1", "enter EnergyCell2", "enter EnergyCell3", "enter Battery1", "frames 1", "enter LevelTeleporter");
		Assert.True(Shown("Star1") && Shown("Star2"));
		Assert.False(Shown("Star3") || Shown("Star4"));
		Load(20);
		// Finishing level 20 saves no Level21Aktiv, shows the finished panel, and time runs again
		// after a frame.
		Play("enter EnergyCell1", "enter EnergyCell2", "enter EnergyCell3", "frames 1", "enter LevelTeleporter", "frames 1");
		Assert.Equal(GameState.gewonnenGame, GM.gameState);
		Assert.Equal(0, PlayerPrefs.GetInt("Level21Aktiv"));
		Assert.True(Shown("Panel_GameFinished"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void FindBonusBalls()
	{
		Load(1);
		Assert.False(Shown("Change"));
		Play("enter FoundBall");
		Assert.Equal(1, PlayerPrefs.GetInt("SavedHavyBall"));
		Assert.True(Shown("Change") && Shown("Panel_Ballgefunden"));
		// Finding a bonus ball pauses the game and removes the pickup.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Shown("FoundBall"));
		Play("enter FoundBallJump");
		Assert.Equal(1, PlayerPrefs.GetInt("SavedSpeedBall"));
		Assert.True(Shown("Panel_BallgefundenJump"));
	}

	[Fact]
	public void SavedBonusBallsAreGone()
	{
		Load(1, "SavedHavyBall", "SavedSpeedBall");
		Assert.False(Shown("FoundBall") || Shown("FoundBallJump"));
		Assert.True(Shown("Change"));
	}

	[Fact]
	public void ChangeBall()
	{
		Load(1, "SavedHavyBall", "SavedSpeedBall");
		// Fire3 and the Change button cycle Standard, Havy, Speed; the select buttons pick a ball
		// directly.
		Play("key Fire3", "frames 1");
		Assert.Equal("HavyBall(Clone)", Ball.name);
		Assert.True(Shown("ChangeBallEffect(Clone)"));
		Play("touch Change");
		Assert.Equal("SpeedBall(Clone)", Ball.name);
		Play("touch Change");
		Assert.Equal("StandardBall(Clone)", Ball.name);
		Play("click btn_SelectSpeedBall");
		Assert.Equal("SpeedBall(Clone)", Ball.name);
		Play("click btn_SelectMagnettBall");
		Assert.Equal("MagnetBall(Clone)", Ball.name);
		Play("click btn_SelectStandardBall");
		Assert.Equal("StandardBall(Clone)", Ball.name);
		Assert.Equal(1, GM.BallArt);
	}

	[Fact]
	public void BallCycleSkipsLockedBalls()
	{
		Load(1, "SavedSpeedBall");
		Play("touch Change");
		Assert.Equal("SpeedBall(Clone)", Ball.name);
		Load(1, "SavedHavyBall");
		Play("touch Change", "touch Change");
		Assert.Equal("StandardBall(Clone)", Ball.name);
		// A ball number of 5 goes back to 1 on the next change.
		GM.BallArt = 5;
		Play("touch Change");
		Assert.Equal(1, GM.BallArt);
	}

	[Fact]
	public void PauseAndResume()
	{
		Load(1);
		Play("click btn_Pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("Panel_Pause"));
		Play("click btn_ResumeLevel");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("Panel_Pause"));
		Play("key Pause", "frames 1");
		Assert.True(Shown("Panel_Pause"));
		Play("send MenuManager UnPaused true");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("Panel_Pause"));
	}

	[Fact]
	public void MoveBetweenScenes()
	{
		Load(0);
		Play("click btn_NewGame");
		Assert.Equal(1, Application.loadedLevel);
		Play("click btn_LoadNextLevel");
		Assert.Equal(2, Application.loadedLevel);
		// Restart rebuilds the level, so the collected cell is back.
		Play("enter EnergyCell1", "click btn_Restart");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Shown("EnergyCell1"));
		Play("click btn_ExitLevel");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0f, Time.timeScale);
		Play("click btn_AppExit");
		Assert.True(Application.quitRequested);
		// Reset because the static flag would otherwise carry into other tests.
		Application.quitRequested = false;
	}

	[Fact]
	public void LevelSelect()
	{
		// Prefs are set by hand because Stern3 needs the value 2, which the asserts show does not
		// count as a star; only 1 does.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Level2Aktiv", 1);
		PlayerPrefs.SetInt("Level2Stern1", 1);
		PlayerPrefs.SetInt("Level2Stern3", 2);
		Engine.Load(0);
		Engine.Frame();
		GameObject level2 = GameObject.Find("btn_loadLevel2");
		Assert.Equal("2", level2.transform.GetChild(0).GetComponent<UILabel>().text);
		bool[] stars = new bool[4];
		for (int i = 0; i < 4; i++) stars[i] = level2.transform.GetChild(i + 1).GetComponent<UISprite>().enabled;
		Assert.Equal(new[] { true, false, false, false }, stars);
		Assert.True(GameObject.Find("btn_loadLevel1").collider.enabled);
		GameObject level3 = GameObject.Find("btn_loadLevel3");
		// A locked button has its collider and UIButton disabled and a half-transparent sprite,
		// and a click on it leaves the menu loaded.
		Assert.False(level3.collider.enabled || level3.GetComponent<UIButton>().enabled);
		Assert.Equal(0.5f, level3.GetComponent<UISprite>().color.a);
		Play("click btn_loadLevel3");
		Assert.Equal(0, Application.loadedLevel);
		Play("click btn_loadLevel2");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void CameraAndFollowers()
	{
		Load(1);
		Assert.False(GameObject.Find("HideMe").renderer.enabled);
		Vector3 camera = GameObject.Find("Camera").transform.position;
		Play("frames 1");
		// Expected at (0, 1.5, 0), half a unit above the ball's start.
		Assert.Equal(new Vector3(0f, 1.5f, 0f), GameObject.Find("FolowMe").transform.position);
		Assert.True(GameObject.Find("Camera").transform.position.y > camera.y);
		camera = GameObject.Find("Camera").transform.position;
		// After respawning at the checkpoint the follower moves to z = 10 and the camera moves
		// forward.
		Play("enter CheckPoint", "enter DeadBox", "frames 2");
		Assert.Equal(new Vector3(0f, 1.5f, 10f), GameObject.Find("FolowMe").transform.position);
		Assert.True(GameObject.Find("Camera").transform.position.z > camera.z);
	}

	[Fact]
	public void LavaScrolls()
	{
		Load(1);
		Play("frames 5");
		// Time.time is never reset between tests, so the expected offset is derived from it rather
		// than from the five frames alone.
		Assert.Equal(new Vector2(Time.time * 5f, 0f), GameObject.Find("Lava").renderer.material.GetTextureOffset("_MainTex"));
	}

	[Fact]
	public void Sounds()
	{
		Load(1, "SavedHavyBall");
		string played = Play("enter EnergyCell1", "enter Battery1", "enter Battery2", "enter DeadBox", "touch Change");
		Assert.Equal(new[] { "FoundEnergyCell", "FoundBattery", "FoundBattery", "AddLive", "DestroyBall", "Lives: 5", "RespawnBall", "ChangeBall" },
			played.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
	}

	[Fact]
	public void MyDFGuiSaysHallo()
	{
		Load(0);
		Assert.Equal("hallo", Play("send MyDFGui meineMetode").Trim());
	}
}
