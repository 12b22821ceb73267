// The host's part, played in Unity by the engine and the scene files: builds the scenes Home and
// GamePlay from the game's own components, loads Home, then plays the commands read from standard
// input, one a line, and shows the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Layer numbers rather than masks: the player's parts and the walls are put on these layers,
	/// and the enemies' masks are built from them as 1 &lt;&lt; layer (walls 1 &lt;&lt; 8 = 256,
	/// player 1 &lt;&lt; 9 = 512).
	/// </summary>
	const int WallLayer = 8, PlayerLayer = 9;
	/// <summary>
	/// Limbs, LimbX and LimbY line up by index, so Limbs[i] sits at (LimbX[i], LimbY[i]) from its
	/// owner; enemies use -LimbX[i], which mirrors their parts to the other side.
	/// </summary>
	static readonly string[] Limbs = { "Head", "Body", "Arm", "Leg", "Hand", "Foot" };
	static readonly float[] LimbX = { 0, 0, 0.6f, 0, 1, 0.3f }, LimbY = { 1.5f, 0.5f, 0.8f, -0.8f, 0.6f, -1.5f };

	/// <summary>
	/// Runs until standard input ends or the game sets Engine.quit; a command that throws, such as
	/// one missing a word or with a malformed number, prints only the message, and the loop reads
	/// the next line.
	/// </summary>
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			try {
				// Write rather than WriteLine: each command's result is either empty or already
				// ends with its own newline.
				Console.Write(Command(line));
			} catch (Exception e) {
				Console.WriteLine(e.Message);
			}
		}
		// As in Unity, PlayerPrefs are written when the game quits.
		PlayerPrefs.Save();
	}

	public static void Start()
	{
		// Both builders must be registered before the load, since loading looks the builder up by
		// level name in Engine's table.
		Engine.RegisterScene("Home", BuildHome);
		Engine.RegisterScene("GamePlay", BuildGamePlay);
		Application.LoadLevel("Home");
		// The first frame loads Home, the second starts it.
		Engine.Frame();
		Engine.Frame();
	}

	// wait N, click Type method [arg], stick H V, key Escape, show.
	public static string Command(string line)
	{
		// RemoveEmptyEntries lets extra spaces pass; a blank line gives an empty array, which the
		// empty-string case answers with nothing.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length == 0 ? "" : w[0]) {
		case "":
			return "";
		case "wait":
			// With Engine.step at 0.02 seconds, "wait 50" advances one second of game time; a
			// count of zero or less runs no frame, and a quit stops the wait early.
			for (int i = int.Parse(w[1]); i > 0 && !Engine.quit; i--) {
				Engine.Frame();
			}
			return "";
		case "click":
			return Click(w[1], w[2], w.Length > 3 ? w[3] : null);
		case "stick":
			// The invariant culture makes "0.5" parse the same whatever the machine's locale.
			ETCInput.SetAxis("Horizontal", float.Parse(w[1], CultureInfo.InvariantCulture));
			ETCInput.SetAxis("Vertical", float.Parse(w[2], CultureInfo.InvariantCulture));
			return "";
		case "key":
			// PressKey marks the key down on the next frame and up on the one after, so both
			// frames run before the command returns.
			Engine.PressKey(Enum.Parse<KeyCode>(w[1]));
			Engine.Frame();
			Engine.Frame();
			return "";
		case "show":
			return Show();
		}
		// Any unknown command word gets this usage line.
		return "commands: wait N, click Type method [arg], stick H V, key Escape, show\n";
	}

	// What a UI button does: the public method of the first active component of that type.
	static string Click(string typeName, string methodName, string arg)
	{
		// Assembly.GetType needs the full type name, namespace included, and gives null for a name
		// the assembly lacks; only the game's own types, in the assembly that holds GUIManager,
		// can be clicked.
		Type type = typeof(GUIManager).Assembly.GetType(typeName);
		Object target = type == null ? null : Object.FindObjectOfType(type);
		// The bool conversion on Object covers both a type that was not found and a type with no
		// active component.
		if (!target) {
			return "no active " + typeName + "\n";
		}
		// Only public instance or static methods are found by this name lookup.
		MethodInfo method = type.GetMethod(methodName);
		if (method == null) {
			return "no method " + methodName + "\n";
		}
		// Every parameter is filled from the one optional word: an int parameter parses it (with
		// no word, int.Parse throws and Main prints the message), and any other parameter gets the
		// first scene object, inactive ones included, with that name, or null.
		object[] args = method.GetParameters().Select(p => p.ParameterType == typeof(int) ? int.Parse(arg) : (object)Everything().FirstOrDefault(g => g.name == arg)).ToArray();
		try {
			method.Invoke(target, args);
		} catch (TargetInvocationException e) {
			// The exception thrown inside the game method is unwrapped so its own type, message
			// and stack are returned.
			return e.InnerException.ToString() + "\n";
		} finally {
			// EndFrame runs in finally, so objects the method destroyed and a level it asked for
			// are handled even when it throws.
			Engine.EndFrame();
		}
		return "";
	}

	public static string Show()
	{
		StringBuilder s = new StringBuilder("scene: " + Application.loadedLevelName + "\n");
		// Only objects active in the hierarchy are listed, so hidden dialogs and labels do not
		// appear.
		List<GameObject> shown = Everything().Where(g => g.activeInHierarchy).ToList();
		// Dialogs are recognised by the "dia_" name prefix alone.
		s.Append("dialogs:" + string.Concat(shown.Where(g => g.name.StartsWith("dia_")).Select(g => " " + g.name)) + "\n");
		// Texts of one name, such as the damage popups, share a line.
		foreach (IGrouping<string, Text> texts in shown.Select(g => g.GetComponent<Text>()).Where(t => t != null).GroupBy(t => t.gameObject.name)) {
			s.Append(texts.Key + ": " + string.Join(" ", texts.Select(t => t.text)) + "\n");
		}
		// FindObjectOfType returns only an active component, so in Home, which has no Control or
		// EnemyControl, neither line is printed.
		Control player = Object.FindObjectOfType<Control>();
		EnemyControl enemy = Object.FindObjectOfType<EnemyControl>();
		if (player != null) {
			s.Append("player: " + player.transform.position + "\n");
		}
		if (enemy != null) {
			s.Append("enemy: " + enemy.transform.position + "\n");
		}
		return s.ToString();
	}

	// Every object of the loaded scene, inactive ones too.
	static IEnumerable<GameObject> Everything()
	{
		// Roots are the objects with no parent; Tree walks each depth first, yielding a parent
		// before its children.
		return Engine.Roots.SelectMany(Tree);
	}

	static IEnumerable<GameObject> Tree(GameObject go)
	{
		yield return go;
		for (int i = 0; i < go.transform.childCount; i++) {
			foreach (GameObject child in Tree(go.transform.GetChild(i).gameObject)) {
				yield return child;
			}
		}
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		// The parent is set first: its setter keeps the world position by changing localPosition,
		// which the next line then overwrites, so x and y are offsets from the parent.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	static Text Label(string name, Transform parent, string text = "")
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	static GameObject Hidden(string name, Transform parent)
	{
		GameObject go = Make(name, parent);
		// An inactive object is skipped by FindObjectOfType and GameObject.Find until something
		// calls SetActive(true) on it.
		go.SetActive(false);
		return go;
	}

	static void Body(GameObject go, float mass, float drag)
	{
		Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
		rb.mass = mass;
		rb.drag = drag;
		// Zero gravity scale keeps bodies from falling; only forces and drag move them.
		rb.gravityScale = 0;
	}

	// A tagged part with a body held to its owner's and a circle collider.
	static GameObject Part(string tag, Transform owner, float x, float y, int layer)
	{
		GameObject part = Make(tag, owner, x, y);
		// The object's name and its tag are both set to tag.
		part.tag = tag;
		part.layer = layer;
		Body(part, 1, 0);
		// The collider keeps its default radius of 0.5.
		part.AddComponent<CircleCollider2D>();
		return part;
	}

	static void Audio()
	{
		AudioManager audio = Add<AudioManager>("AudioManager");
		// Each clip carries only a name, so the "Sound:" line printed when a source plays shows
		// which one it was.
		audio.musicPlayer = audio.gameObject.AddComponent<AudioSource>();
		audio.musicPlayer.clip = new AudioClip { name = "music" };
		audio.soundClick = new AudioClip { name = "click" };
		audio.soundCollsion = new AudioClip { name = "collision" };
		audio.soundWin = new AudioClip { name = "win" };
		audio.soundFailure = new AudioClip { name = "failure" };
		audio.soundHeartPlay = new AudioClip { name = "heart" };
		audio.soundHeartEmpty = new AudioClip { name = "heart empty" };
		audio.clickBuy = new AudioClip { name = "buy" };
		audio.soundSuccessful = new AudioClip { name = "successful" };
	}

	static void BuildHome()
	{
		GUIManager gui = Add<GUIManager>("GUIManager");
		Audio();
		// Only Home sets isStartFull; the GamePlay scene's StartAppAds keeps the default.
		Add<StartAppAds>("StartAppAds").isStartFull = true;
		Add<StartAppBackPlugin>("StartAppBackPlugin");
		UpdateCoint coins = Add<UpdateCoint>("UpdateCoint");
		Add<MoreGameUI>("MoreGameUI");
		Transform canvas = Make("Canvas").transform;
		Hidden("dia_shop", canvas);
		Hidden("dia_shopQcoint", canvas);
		Hidden("dia_rate", canvas);
		// A single label fills the array, so tx_Qcoint has one entry here.
		coins.tx_Qcoint = new[] { Label("gems", canvas) };
		Label("SoundOff", canvas, "Sound off").gameObject.SetActive(false);
		gui.More_New = Make("More_New", canvas);
		gui.txt_level = Label("txt_level", canvas);
	}

	static void BuildGamePlay()
	{
		// LevelManager and PartManager start first: they hide what must not start.
		Add<LevelManager>("LevelManager");
		GameObject hit = Make("HitEffect");
		// The prefab leaves the scene lists, so it never starts, moves or is found, but it stays
		// whole as a template for Instantiate, which clones it back into the scene.
		Engine.MakePrefab(hit);
		GameObject score = Make("Score");
		score.AddComponent<Point>();
		score.AddComponent<Text>();
		// A clone of Score carries both Point and Text, so Point.Start can write its number into
		// that Text.
		Engine.MakePrefab(score);

		// The player starts at (-6, 0) with mass 50 and drag 2; the enemies start 12 units away at
		// (6, 0) with mass 500 and no drag.
		GameObject player = Make("Player", null, -6, 0);
		Body(player, 50, 2);
		PartManager parts = player.AddComponent<PartManager>();
		Control control = player.AddComponent<Control>();
		control.Speed = 500;
		control.Force = 2000;
		PlayerManager playerManager = player.AddComponent<PlayerManager>();
		playerManager._enemyEffect = hit;
		playerManager._scoreEffect = score;
		player.AddComponent<GravityControl>();
		for (int i = 0; i < Limbs.Length; i++) {
			Part(Limbs[i], player.transform, LimbX[i], LimbY[i], PlayerLayer).AddComponent<BoxTrigger>();
		}
		// Four slots: indices 0 to 2 take the three weapons in the order of weapons, and 3 takes
		// the shield.
		parts.Items = new GameObject[4];
		string[] weapons = { "Hammer", "Sword", "DoulbeSword" };
		for (int i = 0; i < weapons.Length; i++) {
			// The three weapons share one spot at (1.6, 0.6) from the player.
			WeaponControl weapon = Part(weapons[i], player.transform, 1.6f, 0.6f, PlayerLayer).AddComponent<WeaponControl>();
			// Damage grows 20 a weapon: Hammer 30, Sword 50, DoulbeSword 70.
			weapon.Damage = 30 + 20 * i;
			weapon.Force = 300;
			weapon.HitEffect = hit;
			parts.Items[i] = weapon.gameObject;
		}
		parts.Items[3] = Add<ItemTimeCountDown>("Shield", player.transform).gameObject;

		Transform enemies = Make("Enemy").transform;
		// Each of the four enemies gets its own parent Level1 to Level4, and its type is the enum
		// value at the same index, 0 to 3.
		for (int i = 0; i < 4; i++) {
			EnemyEmpty.TYPE_ENEMY type = (EnemyEmpty.TYPE_ENEMY)i;
			GameObject enemy = Make("Enemy_" + type, Make("Level" + (i + 1), enemies).transform, 6, 0);
			Body(enemy, 500, 0);
			EnemyControl enemyControl = enemy.AddComponent<EnemyControl>();
			enemyControl.Radius = 30;
			// Layer is a mask holding only the wall layer and PlayerLayerMask only the player
			// layer.
			enemyControl.Layer = 1 << WallLayer;
			enemyControl.PlayerLayerMask = 1 << PlayerLayer;
			EnemyManager enemyManager = enemy.AddComponent<EnemyManager>();
			enemyManager.mType = type;
			enemyManager._rootEnemy = enemy;
			enemyManager._playerEffect = hit;
			enemyManager._scoreEffect = score;
			enemy.AddComponent<GravityControl>();
			for (int j = 0; j < Limbs.Length; j++) {
				// Enemy parts sit on layer 0, mirrored from the player's, named with "En" after
				// the limb name.
				Part(Limbs[j] + "En", enemy.transform, -LimbX[j], LimbY[j], 0).AddComponent<BoxTriggerEnemy>().mType = type;
			}
			// The first enemy carries no weapon; enemy i carries weapon i - 1, so Level2 holds
			// Hammer, Level3 Sword and Level4 DoulbeSword.
			if (i > 0) {
				Part(weapons[i - 1], enemy.transform, -1.6f, 0.6f, 0).AddComponent<BoxTriggerEnemy>().mType = type;
			}
		}
		// Four walls, each the near edge of a large circle, round an arena 40 wide.
		float[] wallX = { -70, 70, 0, 0 }, wallY = { 0, 0, 70, -70 };
		for (int i = 0; i < 4; i++) {
			GameObject wall = Make("Wall", null, wallX[i], wallY[i]);
			wall.tag = "Wall";
			wall.layer = WallLayer;
			wall.AddComponent<CircleCollider2D>().radius = 50;
		}
		Add<CameraFollow>("Main Camera");
		Add<MiniMap>("MiniMap").IsFollowEnemy = true;
		GameObject background = Make("Background");
		background.AddComponent<Renderer>();
		background.AddComponent<BackgroundRun>();
		// The orbit point starts at (-6, 3), 3 units above the player's start.
		RotateAround orbit = Make("Orbit", null, -6, 3).AddComponent<RotateAround>();
		orbit.StartPoint = player;

		GUIManager gui = Add<GUIManager>("GUIManager");
		Add<GameManager>("GameManager");
		Audio();
		Add<StartAppAds>("StartAppAds");
		UpdateCoint coins = Add<UpdateCoint>("UpdateCoint");
		Make("Canvas");
		Transform ui = Make("EasyTouchControlsCanvas").transform;
		Label("Time", ui);
		Label("heartUser", ui);
		Label("username", ui);
		Label("respawnText", ui);
		gui.CountText = Label("CountText", ui, "3");
		coins.tx_Qcoint = new[] { Label("gems", ui) };
		// The order of items fixes the index shared by gui.Items and coins.txt_Item: btn_hammer
		// and txt_hammer are both at 0, and btn_clock and txt_clock at 4.
		string[] items = { "hammer", "sword", "double_sword", "shield", "clock" };
		gui.Items = new GameObject[items.Length];
		coins.txt_Item = new Text[items.Length];
		for (int i = 0; i < items.Length; i++) {
			gui.Items[i] = Make("btn_" + items[i], ui);
			coins.txt_Item[i] = Label("txt_" + items[i], gui.Items[i].transform);
		}
		gui.More_New = Make("More_New", ui);
		gui.txt_level = Label("txt_level", ui);
		gui.PauseMenu = Hidden("dia_pause", ui);
		Hidden("dia_shop", ui);
		Hidden("dia_shopQcoint", ui);
		Hidden("dia_rate", ui);
		// The winner dialog is wired up first and hidden only after its labels, frame and avatar
		// exist.
		Winner winner = Add<Winner>("dia_winner", ui);
		Transform frame = winner.transform;
		winner.tv_title = Label("tv_title", frame);
		winner.tv_name = Label("tv_name", frame);
		winner.tv_level = Label("tv_level", frame);
		winner.tv_diamond = Label("tv_diamond", frame);
		winner.tv_timer = Label("tv_timer", frame);
		winner.FrameUser = Make("FrameUser", frame);
		winner.avatar = Add<Image>("avatar", winner.FrameUser.transform);
		winner.gameObject.SetActive(false);
		// dia_fail also takes its children before it is hidden, so it holds btn_buy_failure and
		// respawnTitle when it is shown.
		gui.DiaFail = Add<Failure>("dia_fail", ui).gameObject;
		Make("btn_buy_failure", gui.DiaFail.transform);
		Label("respawnTitle", gui.DiaFail.transform);
		gui.DiaFail.SetActive(false);
	}
}
