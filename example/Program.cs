// The start, in the engine host's place: it builds in code the scene that the editor would hold,
// with blank placeholder assets, runs the frames, prints what a player would see and takes clicks
// by typing. `dotnet run --project example` plays the game; with `-- test`, the panel test scene.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	static Text panelText;
	static Image portrait;
	static Scene3DController scene3D;
	static AudioController audio;
	static GameObject hud;
	static Text dayText;
	static Text moneyText;
	static Slider luckSlider;

	public static void Main (string[] args) {
		// Only an exact first argument of "test" picks the panel test scene; any other argument,
		// or none, plays the game.
		Console.Write (Start (args.Length > 0 && args[0] == "test"));
		string line;
		// Input is trimmed before both the quit check and the click, so " 2 " presses button 2.
		// The loop also ends when standard input closes.
		while ((line = Console.ReadLine ()) != null && line.Trim () != "q") {
			Console.Write (Step (line.Trim ()));
		}
	}

	/// <summary>
	/// Builds the game scene, or the panel test scene, runs the first frame and returns the screen.
	/// </summary>
	public static string Start (bool test) {
		// Clearing first runs OnDestroy on the previous scene's awoken behaviours and empties
		// Resources, so the assets must be registered again after it.
		Engine.Clear ();
		// Nulling these keeps Screen from printing audio or HUD lines for objects left over from
		// an earlier game scene.
		audio = null;
		hud = null;
		RegisterAssets ();
		// Build order is hierarchy order. The panel is the first root, so its buttons are numbered
		// before the HUD's Reset button.
		GameObject panel = Make ("Panel", null, 800, 200);
		panel.AddComponent<PanelDecisionTemplate> ();
		portrait = Make ("ProfileImage", panel).AddComponent<Image> ();
		panelText = Make ("CharacterText", panel).AddComponent<Text> ();
		Make ("ButtonsPanel", panel, 600, 50).AddComponent<PanelButtonsArray> ();
		scene3D = Make ("Scene3D", null).AddComponent<Scene3DController> ();
		// Screen reports the index of the first active camera among these eight, or -1 when none
		// is active.
		scene3D.cameras = Enumerable.Range (0, 8).Select (i => Make ("Camera" + i, null)).ToArray ();
		if (test) {
			Make ("TestLoadPanel", null).AddComponent<TestLoadPanel> ();
			Make ("Grid", null, 300, 300).AddComponent<PanelButtons2DArray> ();
		} else {
			BuildGame ();
		}
		// This frame runs Awake and Start on every active behaviour, then Update, before anything
		// is printed.
		Engine.Frame ();
		return Screen ();
	}

	/// <summary>
	/// Clicks the numbered button through its onClick, runs a frame and returns the screen.
	/// </summary>
	public static string Step (string typed) {
		// Buttons are found in the same order Screen listed them, and nothing runs in between, so
		// the typed number matches the printed one.
		Button[] buttons = UnityEngine.Object.FindObjectsOfType<Button> ();
		int number;
		// Text that isn't a number, or falls outside 1..count, prints a message and runs no frame.
		// With three buttons, "0" and "4" both fail.
		if (!int.TryParse (typed, out number) || number < 1 || number > buttons.Length) {
			return "There is no button " + typed + ".\n";
		}
		buttons[number - 1].onClick.Invoke ();
		Engine.Frame ();
		return Screen ();
	}

	public static string Screen () {
		StringBuilder s = new StringBuilder ("\n");
		Transform placed = scene3D.transform;
		// Children with the same name are counted together, in order of first appearance. Clones
		// keep the prefab's name, so eighteen machines print as "SlotMachine x18".
		string names = string.Join (", ", Enumerable.Range (0, placed.childCount).GroupBy (i => placed.GetChild (i).gameObject.name).Select (g => g.Key + " x" + g.Count ()));
		s.AppendLine ("camera " + Array.FindIndex (scene3D.cameras, c => c.activeSelf) + ": " + names);
		if (audio != null) {
			AudioClip effect = audio.sfx.lastOneShot;
			s.AppendLine ("music: " + (audio.bgm.isPlaying ? audio.bgm.clip.name : "none") + ", last effect: " + (effect == null ? "none" : effect.name));
		}
		if (hud != null && hud.activeSelf) {
			// Only an exact red matches; any other colour prints as green.
			string colour = moneyText.color.Equals (Color.red) ? "red" : "green";
			// The invariant culture keeps the dot as the decimal mark, so 0.4 prints as "0.4" in
			// every locale.
			s.AppendLine (dayText.text + " | " + moneyText.text + " (" + colour + ") | Luck: " + luckSlider.value.ToString ("0.0", CultureInfo.InvariantCulture));
		}
		// The portrait needs a sprite by the end of the first frame, since its name is read here.
		s.AppendLine ("[" + portrait.sprite.name + "] " + panelText.text);
		Button[] buttons = UnityEngine.Object.FindObjectsOfType<Button> ();
		for (int i = 0; i < buttons.Length; i++) {
			// The label is the first Text in the button's own subtree, which is the child that
			// MakeButton adds.
			s.AppendLine ((i + 1) + ") " + buttons[i].gameObject.GetComponentInChildren<Text> ().text);
		}
		return s.ToString ();
	}

	static void BuildGame () {
		GameObject game = Make ("Game", null);
		game.AddComponent<GamePlay> ();
		UIController ui = game.AddComponent<UIController> ();
		audio = game.AddComponent<AudioController> ();
		// The two sources sit on one object and are told apart only by these fields.
		audio.bgm = game.AddComponent<AudioSource> ();
		audio.sfx = game.AddComponent<AudioSource> ();
		audio.casinoBGM = new AudioClip { name = "casinoBGM" };
		audio.hotelBGM = new AudioClip { name = "hotelBGM" };
		audio.sfxShoes = new AudioClip { name = "sfxShoes" };
		audio.sfxShower = new AudioClip { name = "sfxShower" };
		audio.sfxSlotMachine = new AudioClip { name = "sfxSlotMachine" };
		hud = Make ("HUD", null);
		hud.AddComponent<DisableAtRuntime> ();
		ui.hideableUI = hud;
		GameObject day = Make ("Day", hud);
		dayText = day.AddComponent<Text> ();
		day.AddComponent<DayDisplayText> ();
		GameObject money = Make ("Money", hud);
		moneyText = money.AddComponent<Text> ();
		money.AddComponent<MoneyDisplayText> ();
		GameObject luck = Make ("Luck", hud);
		luckSlider = luck.AddComponent<Slider> ();
		luck.AddComponent<LuckSliderController> ();
		// Made as a root and then moved under the HUD, so Reset is listed after the panel's
		// buttons. It is found only while the HUD is active, because inactive subtrees are
		// skipped.
		GameObject reset = MakeButton ("Reset", "Reset");
		reset.transform.SetParent (hud.transform);
		reset.AddComponent<RegisterResetButton> ();
	}

	/// <summary>
	/// The blank placeholders for the art that the scripts load from Resources.
	/// </summary>
	static void RegisterAssets () {
		// Resources.Add takes each object out of the scene, so prefabs are neither run nor listed
		// until they are instantiated.
		Resources.Add ("Prefabs/Buttons/BlankButton", MakeButton ("BlankButton", string.Empty));
		for (int i = 1; i <= 2; i++) {
			GameObject square = MakeButton ("Square" + i, string.Empty);
			// Both squares sit in one folder, so loading everything under Prefabs/Buttons/Square
			// returns the two of them.
			square.tag = "Square";
			Resources.Add ("Prefabs/Buttons/Square/" + square.name, square);
		}
		foreach (string name in new [] { "Firefox_icon", "Gambler" }) {
			Resources.Add ("Prefabs/CharacterImages/" + name, new Sprite { name = name });
		}
		foreach (string name in new [] { "CasinoRoom", "SlotMachine", "PlayerGambler", "OtherGambler", "BedRoom", "Logo" }) {
			Resources.Add (name, Make (name, null));
		}
	}

	static GameObject MakeButton (string name, string label) {
		GameObject button = Make (name, null, 100, 30);
		button.AddComponent<Button> ();
		Make ("Text", button).AddComponent<Text> ().text = label;
		return button;
	}

	static GameObject Make (string name, GameObject parent, float width = 0, float height = 0) {
		GameObject g = new GameObject (name);
		// Add the RectTransform before parenting, because adding it replaces the Transform and a
		// parent would still list the old one. Height is used only when width is positive.
		if (width > 0) {
			g.AddComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		}
		if (parent != null) {
			g.transform.SetParent (parent.transform);
		}
		return g;
	}
}
