// The engine's part, as Unity and a scene would do it: builds the menu (level 0) or a small level from the
// scripts, runs frames, and passes on the player's actions, one a line from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Everything here is static and shared: Build wires the scene and sends Awake then OnEnable, Frame
/// advances the clock and sends Start once per object and then Update, and Do turns one text line
/// into input, a trigger or a message. A button calling Application.LoadLevel only destroys the old
/// scene; Do builds the new one after the action.
/// </summary>
public static class Engine
{
	/// <summary>
	/// Seconds per frame at time scale 1; Frame multiplies it by Time.timeScale, so five frames at
	/// scale 1 add 0.1 to Time.time and at scale 0 add nothing.
	/// </summary>
	public const float Step = 0.02f;
	/// <summary>
	/// Objects that have had Start; HashSet.Add is true only the first time, and Build clears the
	/// set so a rebuilt scene gets Start again.
	/// </summary>
	static readonly HashSet<GameObject> started = new HashSet<GameObject>();
	/// <summary>
	/// Objects that Show reports as shown when active; filled by Panel and by hand during
	/// BuildLevel, emptied by Build.
	/// </summary>
	static readonly List<GameObject> panels = new List<GameObject>();
	static readonly string[] Labels = { "LabelScores", "LabelLives", "LabelBatterie", "LabelBigBatterie" };
	/// <summary>
	/// Last axis from a stick line; it persists across frames until the next one.
	/// </summary>
	static Vector2 stick;

	/// <summary>
	/// The quit flag is checked before each read, so the line that quits is the last one handled.
	/// </summary>
	public static void Main()
	{
		Load(0);
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null) Do(line);
	}

	/// <summary>
	/// LoadLevel destroys every current object and raises isLoadingLevel; Build makes the new
	/// scene, and Start waits for the next Frame.
	/// </summary>
	public static void Load(int level)
	{
		Application.LoadLevel(level);
		Build();
	}

	static void Build()
	{
		Application.isLoadingLevel = false;
		started.Clear();
		panels.Clear();
		if (Application.loadedLevel == 0) BuildMenu(); else BuildLevel();
		// A snapshot, because Awake or OnEnable may create or destroy objects and the live list
		// must not change under the loop.
		GameObject[] objects = GameObject.scene.ToArray();
		// A destroyed object tests false, so one removed by an earlier Awake is skipped; inactive
		// prefabs and hidden balls get no message. Every Awake runs before any OnEnable.
		foreach (GameObject g in objects) if (g && g.activeSelf) Send(g, "Awake");
		foreach (GameObject g in objects) if (g && g.activeSelf) Send(g, "OnEnable");
	}

	static void BuildMenu()
	{
		Make("SaveAndLoad").AddComponent<SaveAndLoad>();
		for (int level = 1; level <= 20; level++)
		{
			GameObject button = Make("btn_loadLevel" + level);
			button.AddComponent<btn_loadLevel>().level = level;
			button.AddComponent<UIButton>();
			button.AddComponent<UISprite>();
			// The label is parented before the stars, so it is child 0 and stars are children 1 to
			// 4, the indices Show reads.
			Make("Label").AddComponent<UILabel>().transform.parent = button.transform;
			for (int star = 1; star <= 4; star++) Make("Star" + star).AddComponent<UISprite>().transform.parent = button.transform;
		}
		Make("btn_NewGame").AddComponent<btn_NewGame>();
		Make("btn_AppExit").AddComponent<btn_AppExit>();
		Make("MyDFGui").AddComponent<MyDFGui>();
	}

	static void BuildLevel()
	{
		foreach (string label in Labels) Make(label).AddComponent<UILabel>();
		Make("GameGUI").AddComponent<GameGUI>();
		GameManager manager = Make("GameManager").AddComponent<GameManager>();
		// The five prefab balls are inactive, so FindGameObjectWithTag("Player") only sees the
		// active ball made below at (0, 1, 0).
		manager.StandardBallPrefAb = Ball("StandardBall", false);
		manager.HavyBallBallPrefAb = Ball("HavyBall", false);
		manager.SpeedBallPrefAb = Ball("SpeedBall", false);
		manager.WaterBallPrefAb = Ball("WaterBall", false);
		manager.MagnetBallPrefAb = Ball("MagnetBall", false);
		manager.ExplosionPrefAb = Prefab("Explosion");
		manager.WiderbelebungPrefAb = Prefab("Widerbelebung");
		manager.ChangeBallPrefAb = Prefab("ChangeBallEffect");
		manager.SFX_LiveFoundPrefAb = Prefab("SFX_LiveFound");
		GameObject music = Make("MusicManager");
		music.AddComponent<AudioSource>();
		MusicManager sounds = music.AddComponent<MusicManager>();
		// Every public AudioClip field gets a clip named after the field; since PlayOneShot logs
		// the name, a played sound prints as that field name.
		foreach (FieldInfo clip in typeof(MusicManager).GetFields())
			if (clip.FieldType == typeof(AudioClip)) clip.SetValue(sounds, new AudioClip { name = clip.Name });
		Ball("StandardBall", true);

		GameObject change = Make("Change");
		change.AddComponent<EasyButton>().buttonName = "Change";
		Make("TouchJump").AddComponent<EasyButton>().buttonName = "TouchJump";
		Make("MarbleJoystick").AddComponent<EasyJoystick>().joystickName = "MarbleJoystick";

		for (int i = 1; i <= 3; i++)
		{
			GameObject cell = Make("EnergyCell" + i, 2 * i, 1, 0);
			cell.tag = "EnergyCell";
			cell.AddComponent<EnergyCell>().Score = 100;
		}
		for (int i = 1; i <= 2; i++)
		{
			GameObject battery = Make("Battery" + i, -2 * i, 1, 0);
			battery.tag = "Battery";
			Battery points = battery.AddComponent<Battery>();
			points.Score = 10;
			points.BatteryScore = 10;
		}
		Make("DeadBox", 0, 0, 20).AddComponent<DeadBox>();
		Make("LevelOutBox", 0, -20, 0).AddComponent<LevelOutBox>();
		GameObject checkPoint = Make("CheckPoint", 0, 0, 10);
		checkPoint.AddComponent<Renderer>();
		checkPoint.AddComponent<CheckPointUnvisible>();

		// Each stopper's name and tag match, so "enter Gegner Stopper1" passes the enemy a
		// collider tagged Stopper1.
		for (int i = 1; i <= 2; i++)
		{
			GameObject stopper = Make("Stopper" + i);
			stopper.tag = "Stopper" + i;
		}
		MoveToTargetGegner enemy = Make("Gegner", 5, 1, 5).AddComponent<MoveToTargetGegner>();
		enemy.target1 = Make("GegnerTarget1", 0, 1, 5).transform;
		enemy.target2 = Make("GegnerTarget2", 10, 1, 5).transform;
		enemy.GegnerDeadEffectPrefAb = Prefab("GegnerDeadEffect");
		MovingPlattform platform = Make("Plattform", 5, 0, -5).AddComponent<MovingPlattform>();
		platform.target1 = Make("PlattformTarget1", 0, 0, -5).transform;
		platform.target2 = Make("PlattformTarget2", 10, 0, -5).transform;

		LevelTeleporter teleporter = Make("LevelTeleporter", 0, 1, 30).AddComponent<LevelTeleporter>();
		// The aura needs a position, so it is made with Make and registered by hand rather than
		// through Panel.
		panels.Add(Make("CFXM3_MagicAura_B_Runic", 0, 1, 30));
		teleporter.TeleporterPanel = Panel("Panel_Teleporter");
		teleporter.Star1 = Panel("Star1");
		teleporter.Star2 = Panel("Star2");
		teleporter.Star3 = Panel("Star3");
		teleporter.Star4 = Panel("Star4");

		MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
		menu.PausePanel = Panel("Panel_Pause");
		// Menu and teleporter hold the same panel object, so hiding it through either hides it for
		// both.
		menu.TeleporterPanel = teleporter.TeleporterPanel;
		menu.GameOverPanel = Panel("Panel_GameOver");
		menu.TeleporterPanelLite = Panel("Panel_GameFinished");
		menu.FoundBall = Panel("Panel_Ballgefunden");
		menu.FoundBallJump = Panel("Panel_BallgefundenJump");
		menu.GuiLeft = Panel("GuiLeft");
		menu.GuiRight = Panel("GuiRight");
		FoundBall found = Make("FoundBall", 0, 1, -10).AddComponent<FoundBall>();
		found.FoundedBall = menu.FoundBall;
		found.ChangeButton = change;
		FoundBallJump foundJump = Make("FoundBallJump", 0, 1, -15).AddComponent<FoundBallJump>();
		foundJump.FoundedBall = menu.FoundBallJump;
		foundJump.ChangeButton = change;

		Make("btn_Pause").AddComponent<btn_Pause>().PauseMenu = menu.PausePanel;
		Make("btn_ResumeLevel").AddComponent<btn_ResumeLevel>();
		Make("btn_Restart").AddComponent<btn_Restart>();
		Make("btn_ExitLevel").AddComponent<btn_ExitLevel>();
		Make("btn_LoadNextLevel").AddComponent<btn_LoadNextLevel>();
		Make("btn_SelectStandardBall").AddComponent<btn_SelectStandardBall>();
		Make("btn_SelectSpeedBall").AddComponent<btn_SelectSpeedBall>();
		Make("btn_SelectMagnettBall").AddComponent<btn_SelectMagnettBall>();

		Make("Camera").AddComponent<MarbleCamera>();
		Make("FolowMe").AddComponent<FolowMe>();
		GameObject hidden = Make("HideMe");
		hidden.AddComponent<Renderer>();
		hidden.AddComponent<HideMe>();
		GameObject lava = Make("Lava", 0, -1, 0);
		lava.AddComponent<Renderer>();
		lava.AddComponent<Lava>();
	}

	/// <summary>
	/// Every object gets a Collider, so enter can pass other.collider and click can test
	/// collider.enabled.
	/// </summary>
	static GameObject Make(string name, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		g.AddComponent<Collider>();
		return g;
	}

	static GameObject Panel(string name)
	{
		GameObject panel = Make(name);
		panels.Add(panel);
		return panel;
	}

	/// <summary>
	/// Kept inactive, so it gets no messages and Find cannot see it; Instantiate makes active
	/// copies named with "(Clone)".
	/// </summary>
	static Transform Prefab(string name)
	{
		GameObject prefab = Make(name);
		prefab.SetActive(false);
		return prefab.transform;
	}

	static Transform Ball(string name, bool active)
	{
		GameObject ball = Make(name, 0f, 1f, 0f);
		ball.tag = "Player";
		ball.SetActive(active);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<AudioSource>();
		ball.AddComponent<MyInput>().JumpSound = new AudioClip { name = "Jump" };
		ball.AddComponent<SpaceBall>();
		return ball.transform;
	}

	public static void Frame()
	{
		Time.deltaTime = Step * Time.timeScale;
		Time.time += Time.deltaTime;
		// After "stick 0 0" no move event is sent at all, rather than a zero move.
		if (stick.x != 0f || stick.y != 0f)
		{
			GameObject joystick = GameObject.Find("MarbleJoystick");
			if (joystick) joystick.GetComponent<EasyJoystick>().Move(stick);
		}
		GameObject[] objects = GameObject.scene.ToArray();
		// Start goes out in the first frame an object is active, before any Update of that frame.
		foreach (GameObject g in objects) if (g && g.activeSelf && started.Add(g)) Send(g, "Start");
		foreach (GameObject g in objects) if (g && g.activeSelf) Send(g, "Update");
		// A key line therefore holds its button for exactly one frame, while axes persist.
		Input.buttons.Clear();
	}

	// An exception in one script's message is printed and the rest goes on.
	static void Send(GameObject g, string message, object value = null)
	{
		// SendMessage calls through reflection, so a script's own exception arrives wrapped; the
		// inner one is printed.
		try { g.SendMessage(message, value); }
		catch (TargetInvocationException e) { Console.WriteLine(g.name + "." + message + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
	}

	public static void Do(string line)
	{
		// Blank lines are ignored. A missing argument or an unparsable number throws out of Do.
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		GameObject target, other;
		switch (w[0])
		{
			case "frames": for (int i = int.Parse(w[1]); i > 0; i--) Frame(); break;
			case "key": Input.buttons.Add(w[1]); break;
			case "axis": Input.axes[w[1]] = Number(w[2]); break;
			case "stick": stick = new Vector2(Number(w[1]), Number(w[2])); break;
			// Raises EasyButton's On_ButtonDown with the object's buttonName.
			case "touch": target = Named(w[1], true); if (target) target.GetComponent<EasyButton>().Press(); break;
			case "enter":
				target = Named(w[1], true);
				// Without a second name the active Player ball is the one entering; the entered
				// object's script gets the other's collider.
				other = w.Length > 2 ? Named(w[2], true) : Ball();
				if (target && other) Send(target, "OnTriggerEnter", other.collider);
				break;
			case "land": other = Ball(); if (other) Send(other, "OnCollisionEnter", new Collision()); break;
			// A disabled collider marks a locked menu button, so the click is dropped silently.
			case "click": target = Named(w[1], true); if (target && target.collider.enabled) Send(target, "OnClick"); break;
			// The optional argument goes through Value, so "send MenuManager UnPaused true" passes
			// a bool.
			case "send": target = Named(w[1], true); if (target) Send(target, w[2], w.Length > 3 ? Value(w[3]) : null); break;
			case "show": if (w.Length == 1) Show(); else { target = Named(w[1], false); if (target) Show(target); } break;
			default: Console.WriteLine("unknown action: " + line); break;
		}
		if (Application.isLoadingLevel) Build();
	}

	static GameObject Named(string name, bool activeOnly)
	{
		// GameObject.Find sees only active objects; the fallback searches the whole scene list,
		// inactive ones included.
		GameObject g = GameObject.Find(name) ?? (activeOnly ? null : GameObject.scene.Find(o => o.name == name));
		if (!g) Console.WriteLine("no " + name + " in the scene");
		return g;
	}

	static GameObject Ball()
	{
		GameObject ball = GameObject.FindGameObjectWithTag("Player");
		if (!ball) Console.WriteLine("no ball in the scene");
		return ball;
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>
	/// bool first, then int, else the text as is: "True" gives true, "3" gives 3, "1.5" stays a
	/// string.
	/// </summary>
	static object Value(string text)
	{
		bool flag;
		int number;
		if (bool.TryParse(text, out flag)) return flag;
		if (int.TryParse(text, out number)) return number;
		return text;
	}

	/// <summary>
	/// Menu buttons print label, open or locked from the collider, and stars as * or -, e.g.
	/// "btn_loadLevel2: 2 open *---". A level adds state, ball, HUD labels and active panels.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("level " + Application.loadedLevel + ", time scale " + Time.timeScale);
		foreach (GameObject g in GameObject.scene)
		{
			if (!g.GetComponent<btn_loadLevel>()) continue;
			string stars = "";
			for (int i = 1; i <= 4; i++) stars += g.transform.GetChild(i).GetComponent<UISprite>().enabled ? "*" : "-";
			Console.WriteLine(g.name + ": " + g.transform.GetChild(0).GetComponent<UILabel>().text + (g.collider.enabled ? " open " : " locked ") + stars);
		}
		if (Application.loadedLevel == 0) return;
		GameObject ball = GameObject.FindGameObjectWithTag("Player");
		Console.WriteLine("state " + GameManager.GM.gameState + ", ball " + (ball ? ball.name + " at " + ball.transform.position : "none"));
		foreach (string name in Labels)
		{
			UILabel label = GameObject.Find(name).GetComponent<UILabel>();
			Console.WriteLine(name + " " + label.text + " " + label.color);
		}
		foreach (GameObject panel in panels) if (panel && panel.activeSelf) Console.WriteLine("shown: " + panel.name);
	}

	static void Show(GameObject g)
	{
		string line = g.name + " at " + g.transform.position + ", turned " + g.transform.eulerAngles + (g.activeSelf ? ", active" : ", inactive");
		if (g.GetComponent<Rigidbody>()) line += ", velocity " + g.GetComponent<Rigidbody>().velocity;
		if (g.renderer) line += (g.renderer.enabled ? ", shown" : ", hidden") + ", texture offset " + g.renderer.material.GetTextureOffset("_MainTex");
		Console.WriteLine(line);
	}
}
