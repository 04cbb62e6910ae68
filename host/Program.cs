// The start: does Unity's part for the game and no more. It builds the scene "GameScene" as its scene file
// and prefabs hold it, steps its frames and takes the player's moves from standard input, one a line:
// "tap NAME" (a button, or "flower" / "bomb": the one highest on the screen) and "wait SECONDS".
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds GameScene from code, runs its frames in fixed 0.02 s steps, and turns each input line
/// into a tap or a wait, printing what is visible after each one. Run calls Start once, then passes
/// lines to Move until the input ends or Engine.quit is set, and ends with Application.Quit, which
/// also saves PlayerPrefs. Start registers BuildGameScene as the builder for GameScene, so any
/// later load of that level rebuilds the scene the same way. That later load is what Engine.Step
/// does when Engine.level is set. Tap either calls a flower's or bomb's touch handler directly or
/// calls a button's onClick, and Show reads Engine.objects to print groups, buttons, texts and
/// flowers.
/// </summary>
public static class Host {

	/// <summary>
	/// Every Engine.Step the host makes uses this length, so a wait of 3.2 s becomes 160 frames.
	/// </summary>
	const float frame = 0.02f;

	public static void Main () => Run (Console.In);

	public static void Run (TextReader input) {
		Start ();
		string line;
		while (!Engine.quit && (line = input.ReadLine ()) != null) Move (line);
		Application.Quit ();
	}

	public static void Start () {
		// Cleared so that starting after an earlier quit, as a second Run does, is not stopped at
		// once by the loop in Run or by the waits in Move.
		Engine.quit = false;
		Engine.scenes["GameScene"] = BuildGameScene;
		// Loading destroys everything still in Engine.objects before building, so each call to
		// Start begins from a fresh scene.
		Engine.Load ("GameScene");
		// This one frame runs Awake and Start of every script before the first Show, so the first
		// printout shows the state they set up.
		Engine.Step (frame);
		Show ();
	}

	public static void Move (string line) {
		// Empty entries are dropped, so extra spaces still give two words; anything else,
		// including a blank line, gets the usage message.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "tap") {
			Tap (words[1]);
		} else if (words.Length == 2 && words[0] == "wait" && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
			// Seconds are rounded to whole frames: 0.5 gives 25 steps, and a negative or very
			// small value gives none. A quit during the wait stops the stepping at once.
			for (int i = (int)Math.Round (seconds / frame); i > 0 && !Engine.quit; i--) Engine.Step (frame);
		} else {
			Console.WriteLine ("moves: tap NAME, wait SECONDS");
		}
		Show ();
	}

	static void Tap (string name) {
		if (name == "flower" || name == "bomb") {
			// Among active objects holding that component, the one with the greatest y is chosen,
			// and its handler is called directly without going through any Button.
			GameObject top = Engine.objects.Where (o => o.activeInHierarchy && (name == "bomb" ? o.GetComponent<Bomb> () != null : o.GetComponent<Flower> () != null))
				.OrderByDescending (o => o.transform.position.y).FirstOrDefault ();
			if (top == null) Console.WriteLine ("no " + name + " shown: nothing happens");
			else if (name == "bomb") top.GetComponent<Bomb> ().onBombTouched ();
			else top.GetComponent<Flower> ().onSelfTouched ();
			return;
		}
		// The first Button in Engine.objects order with this name is taken whether shown or not,
		// so a hidden one gets a message instead of being passed over for a later one.
		Button button = Engine.objects.Select (o => o.GetComponent<Button> ()).FirstOrDefault (b => b != null && b.name == name);
		if (button == null) Console.WriteLine ("no button " + name);
		else if (!button.gameObject.activeInHierarchy) Console.WriteLine (name + " is hidden: nothing happens");
		else if (!button.enabled) Console.WriteLine (name + " is not enabled: nothing happens");
		else button.onClick ();
	}

	static void Show () {
		// A child of an inactive group is left out here even when its own activeSelf is true.
		var shown = Engine.objects.Where (o => o.activeInHierarchy).ToList ();
		Console.WriteLine ("[" + Engine.time.ToString ("0.00", CultureInfo.InvariantCulture) + " s] "
			+ string.Join (" ", shown.Where (o => o.name.EndsWith ("Group")).Select (o => o.name))
			+ " | buttons: " + string.Join (" ", shown.Where (o => o.GetComponent<Button> () != null).Select (o => o.name)));
		foreach (Text t in shown.Select (o => o.GetComponent<Text> ()).Where (t => t != null))
			Console.WriteLine ("  " + t.name + ": " + t.text + (t.color == Color.red ? " (red)" : t.color == Color.black ? " (black)" : ""));
		// The int cast cuts heights down, so 799.9 prints as 799.
		foreach (GameObject o in shown.Where (o => o.GetComponent<Flower> () != null || o.GetComponent<Bomb> () != null))
			Console.WriteLine ("  " + (o.GetComponent<Bomb> () != null ? "bomb" : "flower") + " at height " + (int)o.transform.position.y);
	}

	static GameObject Obj (string name, Transform parent, bool active = true) {
		// The constructor has already added the object to Engine.objects, so an inactive object is
		// still in the scene, just not shown.
		GameObject o = new GameObject (name) { activeSelf = active };
		o.transform.parent = parent;
		return o;
	}

	static Text Label (string name, Transform parent, string text, bool active = true) {
		Text t = Obj (name, parent, active).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	static Button Btn (string name, Transform parent, Action onClick) {
		Button b = Obj (name, parent).AddComponent<Button> ();
		b.onClick = onClick;
		return b;
	}

	static GameObject Prefab<T> (string name) where T : MonoBehaviour, new () {
		GameObject p = new GameObject (name);
		p.AddComponent<T> ();
		// Taken out of Engine.objects, so this template never gets Awake, Start or Update, is
		// never shown or tapped, and is not destroyed by a scene load.
		Engine.objects.Remove (p);
		return p;
	}

	// GameScene, as the scene file holds it: the managers, the UI groups and what is in them, the spawn points.
	static void BuildGameScene () {
		// Creation order here is the order in which Engine.Step calls these scripts' Awake, Start
		// and Update.
		Obj ("DataManager", null).AddComponent<DataManager> ();
		Obj ("Android", null).AddComponent<AndroidManager> ();
		ButtonManager buttons = Obj ("ButtonManager", null).AddComponent<ButtonManager> ();
		UIManager ui = Obj ("UIManager", null).AddComponent<UIManager> ();
		DoTweenManager tweens = Obj ("DoTweenManager", null).AddComponent<DoTweenManager> ();
		FlowerManager flowers = Obj ("FlowerManager", null).AddComponent<FlowerManager> ();

		ui.StartUIGroup = Obj ("StartUIGroup", null).transform;
		ui.StartPlayGroup = Obj ("StartPlayGroup", null).transform;
		ui.GameUIGroup = Obj ("GameUIGroup", null).transform;
		// Starting these two groups inactive hides every child built under them below.
		ui.ShopUIGroup = Obj ("ShopUIGroup", null, false).transform;
		ui.GameOverUIGroup = Obj ("GameOverUIGroup", null, false).transform;

		tweens.btn_start = Btn ("start", ui.StartUIGroup, buttons.onStartBtnTouched).transform;
		tweens.btn_exit = Btn ("exit", ui.GameUIGroup, buttons.onExitBtnTouched).transform;
		tweens.btn_shop = Btn ("shop", ui.GameUIGroup, buttons.onShopBtnTouched).transform;
		tweens.scoreUI = Obj ("ScorePanel", ui.GameUIGroup).transform;
		// With a height of 800, the integer division puts the panel at y 400.
		tweens.scoreUI.position = new Vector3 (0, Screen.height / 2, 0);
		ui.userScoreNum = Label ("score", tweens.scoreUI, "");
		ui.userCoinNum = Label ("coins", ui.GameUIGroup, "");
		ui.text_discription = Label ("description", ui.GameUIGroup, "Tap the flowers, never a bomb", false);
		tweens.buyCoinNumText = Label ("coinsBought", ui.GameUIGroup, "", false);
		tweens.buyCoinNumText.transform.position = tweens.scoreUI.position;

		Btn ("shopbg", ui.ShopUIGroup, buttons.onShopBgTouched);
		for (int i = 1; i <= 12; i++) {
			// handler is declared inside the loop, so each lambda keeps its own method, from
			// onItem1Touched to onItem12Touched.
			var handler = typeof (ButtonManager).GetMethod ("onItem" + i + "Touched");
			Btn ("item" + i, ui.ShopUIGroup, () => handler.Invoke (buttons, null));
		}

		ui.text_defen = Label ("scoreLabel", ui.GameOverUIGroup, "Score");
		ui.text_thisScore = Label ("thisScore", ui.GameOverUIGroup, "");
		ui.text_bestScore = Label ("bestScore", ui.GameOverUIGroup, "");
		ui.text_timeDown = Label ("timeDown", ui.GameOverUIGroup, "");
		ui.btn_home = Btn ("home", ui.GameOverUIGroup, buttons.onHomeBtnTouched);
		ui.btn_retry = Btn ("retry", ui.GameOverUIGroup, buttons.onRetryBtnTouched);
		ui.btn_revive = Btn ("revive", ui.GameOverUIGroup, buttons.onReviveBtnTouched);

		flowers.flowerPrefab = Prefab<Flower> ("flower");
		flowers.bombPrefab = Prefab<Bomb> ("bomb");
		flowers.flowerFacArray = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			// Six spawn points sit under FlowerManager at y 0, with x at 60, 180 and so on up to
			// 660, 120 apart.
			flowers.flowerFacArray[i] = Obj ("spawn" + (i + 1), flowers.transform);
			flowers.flowerFacArray[i].transform.position = new Vector3 (60 + 120 * i, 0, 0);
		}
	}
}
