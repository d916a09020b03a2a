/*
 * Runs the game without an editor. Start registers one builder per scene name, builds the objects
 * shared across scenes, then loads the first scene. Each builder creates GameObjects by name,
 * attaches the game's components and fills their public fields, with Wire adding an object named
 * after each field still null. Run reads one text command, applies it to the live objects and
 * steps the world at 30 frames a second. Commands reach the game by reflection, by pointer-down
 * and OnMouseDown messages, by mouse presses or keys, or, for any other word, through the first
 * active UIInputHandler.
 */
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds each scene's objects and sets their fields as the editor would,
/// runs the frames and hands the player's commands to the game.
/// </summary>
public static class Host
{
	/// <summary>
	/// Length of every step in seconds; wait turns seconds into frames with the same rate of 30.
	/// </summary>
	const float Frame = 1f / 30;

	// A fresh world: the persistent object, then the scene, built and not yet started.
	public static void Start (string scene = "MenuScene")
	{
		Engine.Reset ();
		Engine.AddScene ("MenuScene", Menu);
		Engine.AddScene ("CarSelection", CarSelection);
		Engine.AddScene ("LevelSelection", LevelSelection);
		Engine.AddScene ("LoadScene", () => Wire (New ("LoadingPage").AddComponent<LoadingPage> ()));
		// Both themes use one builder, so they build the same objects.
		Engine.AddScene ("Game_Theme_1", Level);
		Engine.AddScene ("Game_Theme_2", Level);
		Engine.AddScene ("Store", () => WithInput (New ("Store").AddComponent<Store> ()));
		Engine.Build (Persistent);
		Engine.Load (scene);
	}

	// One command, then one frame (a wait runs its frames).
	public static void Run (string line)
	{
		// RemoveEmptyEntries lets runs of spaces separate words; a blank line gives no words and
		// returns before any frame is stepped.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		int frames = 1;
		try
		{
			// This sits inside the try, so an exception it throws is printed like one from the
			// command.
			Engine.StartPending ();
			switch (w [0])
			{
			case "call":
				Call (w);
				break;
			case "tap":
				// A tap with no name throws on w [1]; the catch prints it and the frame still
				// runs.
				Tap (Find (w [1]));
				break;
			case "swipe":
				// Presses at x 400, steps one frame so the press lands in its own frame, then
				// releases at 400 plus the offset: "swipe -100" releases at 300, a drag to the
				// left.
				Engine.Mouse (true, 400);
				Engine.Step (Frame);
				Engine.Mouse (false, 400 + Number (w [1]));
				break;
			case "key":
				// Enum.Parse is case-sensitive and throws on an unknown key name, which the catch
				// prints.
				Engine.Press (Enum.Parse<KeyCode> (w [1]));
				break;
			case "wait":
				// Rounds up to whole frames, and the 0.01 stops a product a hair above a whole
				// number from adding a frame: "wait 0.1" gives 3 frames, "wait 0.5" gives 15, and
				// "wait 0" gives Ceiling(-0.01), 0 frames.
				frames = (int)Math.Ceiling (Number (w [1]) * 30 - 0.01);
				break;
			case "show":
				Show ();
				break;
			case "prefs":
				foreach (var pref in Engine.Prefs)
					Console.WriteLine (pref.Key + " = " + pref.Value);
				break;
			default:
				((UIInputHandler)Live (typeof (UIInputHandler))).InputRecieved (w [0]);
				break;
			}
		}
		catch (Exception e)
		{
			// Reflection wraps an exception thrown inside an invoked method in a
			// TargetInvocationException; printing the inner one shows the game's own error.
			Console.WriteLine ("Exception: " + (e.InnerException ?? e));
		}
		// Frames run even after an exception, so every non-empty command advances time.
		for (int i = 0; i < frames; i++)
			Engine.Step (Frame);
	}

	/// <summary>
	/// Exact name match over all objects, active or not; with duplicate names the first in
	/// Engine.Objects wins, and no match gives null.
	/// </summary>
	public static GameObject Find (string name) { return Engine.Objects.FirstOrDefault (g => g.name == name); }

	/// <summary>
	/// Looks only at active objects, so a hidden page's component is never picked; a component of a
	/// derived type also matches.
	/// </summary>
	static MonoBehaviour Live (Type type) { return Engine.Objects.Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<MonoBehaviour> ()).FirstOrDefault (type.IsInstanceOfType); }

	/// <summary>
	/// Invariant culture, so "0.5" parses the same under any locale.
	/// </summary>
	static float Number (string text) { return float.Parse (text, CultureInfo.InvariantCulture); }

	// A button wired to a public method of the live component, or a public static method.
	static void Call (string[] w)
	{
		// The last dot splits type from method: "call GameManager.LevelWin 3" finds type
		// GameManager, method LevelWin and the argument "3".
		int dot = w [1].LastIndexOf ('.');
		// The type is looked up by full name in the assembly holding UIInputHandler.
		Type type = typeof (UIInputHandler).Assembly.GetType (w [1].Substring (0, dot));
		// GetMethod by name finds public methods only and throws AmbiguousMatchException if the
		// name is overloaded.
		MethodInfo method = type.GetMethod (w [1].Substring (dot + 1));
		var target = method.IsStatic ? null : Live (type);
		// Words after the method are converted in order to the parameter types, so "3" becomes int
		// 3 for LevelWin; too few words throws, extra words are ignored.
		object[] args = method.GetParameters ().Select ((p, i) => Convert.ChangeType (w [i + 2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
		// A method that returns an IEnumerator is run as a coroutine on its target, as it would be
		// when started from the game.
		if (method.Invoke (target, args) is IEnumerator routine)
			target.StartCoroutine (routine);
	}

	static void Tap (GameObject target)
	{
		// A missing or inactive object takes no tap, as a hidden button would.
		if (target == null || !target.activeInHierarchy)
			return;
		// Each pointer-down handler on this object gets a new, empty event; handlers on parents or
		// children are not reached.
		foreach (var handler in target.GetComponents<IPointerDownHandler> ())
			handler.OnPointerDown (new PointerEventData ());
		var collider = target.GetComponent<BoxCollider> ();
		// OnMouseDown is sent only when an enabled BoxCollider is present, since Unity sends it
		// only to objects whose collider is clicked.
		if (collider != null && collider.enabled)
			target.SendMessage ("OnMouseDown");
	}

	static void Show ()
	{
		Console.WriteLine ("scene " + Application.loadedLevelName + ", state " + StaticVariables.enum_MenuState);
		foreach (var g in Engine.Objects.Where (g => g.activeInHierarchy))
		{
			string line = "  " + g.name;
			var text = g.GetComponent<Text> ();
			var mesh = g.GetComponent<TextMesh> ();
			var image = g.GetComponent<Image> ();
			var sprite = g.GetComponent<SpriteRenderer> ();
			var collider = g.GetComponent<BoxCollider> ();
			var renderer = g.GetComponent<Renderer> ();
			if (text != null)
				line += " \"" + text.text + "\"";
			if (mesh != null)
				line += " \"" + mesh.text + "\" colour " + mesh.color;
			if (image != null)
				line += " fill " + image.fillAmount + " colour " + image.color + (image.sprite != null ? " sprite " + image.sprite.name : "");
			if (sprite != null)
				line += " colour " + sprite.color;
			if (collider != null)
				line += " collider " + (collider.enabled ? "on" : "off");
			if (renderer != null)
				line += " texture offset " + renderer.material.mainTextureOffset;
			// Compares printed forms, so a difference too small to show in the printout is not
			// listed; only objects moved or scaled print a position or scale.
			if (g.transform.localPosition.ToString () != Vector3.zero.ToString ())
				line += " at " + g.transform.localPosition;
			if (g.transform.localScale.ToString () != Vector3.one.ToString ())
				line += " scale " + g.transform.localScale;
			Console.WriteLine (line);
		}
	}

	static GameObject New (string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject (name);
		// A null parent leaves the object at the root.
		g.transform.parent = parent?.transform;
		// Objects made inactive here are skipped by Live, Tap and Show until the game activates
		// them.
		g.SetActive (active);
		return g;
	}

	static T Add<T> (string name, GameObject parent = null) where T : Component { return New (name, parent).AddComponent<T> (); }

	// Gives each object or component field still empty an object of the field's name; sliding
	// UI starts off screen where the game slides it in.
	static T Wire<T> (T c, bool slidIn = true) where T : Component
	{
		// Only public instance fields still null are filled, so fields the builders set before
		// calling Wire keep their values; each new object takes the field's name, which Find and
		// Show then use.
		foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
			if (f.GetValue (c) == null && (f.FieldType == typeof (GameObject) || f.FieldType.IsSubclassOf (typeof (Component))))
			{
				GameObject g = New (f.Name);
				f.SetValue (c, f.FieldType == typeof (GameObject) ? g : g.AddComponent (f.FieldType));
				// Starts below the screen at y -1000; Wire (levels, false) leaves such a slider at
				// the origin.
				if (f.FieldType == typeof (SlideUI) && slidIn)
					g.transform.localPosition = new Vector3 (0, -1000, 0);
			}
		return c;
	}

	static T WithInput<T> (T c)
	{
		// Every scene that takes typed commands gets one UIInputHandler, the target of Run's
		// default case.
		New ("UIInputHandler").AddComponent<UIInputHandler> ();
		return c;
	}

	/// <summary>
	/// Transparent, so overlays and fade images start invisible.
	/// </summary>
	static Color Clear { get { return new Color (0, 0, 0, 0); } }

	// What the first scene carries across scenes.
	static void Persistent ()
	{
		// The persistent managers share this one object; the gameConfigs component marks it to
		// survive scene loads in its Awake.
		var g = New ("GameConfigs");
		g.AddComponent<gameConfigs> ();
		g.AddComponent<PlusButtonsAPIExample> ();
		// PlusButtonsAPIExample shows and hides its object's children, so this child is the button
		// it toggles.
		New ("PlusButtons", g);
		g.AddComponent<WebViewExit> ();
		g.AddComponent<InAppPurchaseManager> ();
		g.AddComponent<GSConfig> ();
		var sound = g.AddComponent<SoundManager> ();
		sound.mAudio_effects = Add<AudioSource> ("Effects", g);
		sound.mAudio_music = Add<AudioSource> ("Music", g);
		sound.mAudio_ambience = Add<AudioSource> ("Ambience", g);
		// The clips only carry a name, so what is played can be told apart.
		sound.mClip_button = new AudioClip { name = "button click" };
		sound.mClip_nextCar = new AudioClip { name = "car change" };
		sound.mClip_carSelection = new AudioClip { name = "car selection music" };
		sound.mClip_levelSelection = new AudioClip { name = "level selection music" };
		sound.mClip_ambience = new AudioClip { name = "ambience" };
	}

	static void Menu ()
	{
		var menu = WithInput (New ("MenuManager").AddComponent<MenuManager_New> ());
		// Pages start inactive and are set before Wire so that Wire does not replace them.
		menu.MenuPage = New ("MenuPage", null, false);
		menu.salePage = New ("SalePage", null, false);
		menu.AboutPage = New ("AboutPage", null, false);
		menu.script_dailyBonus = Add<SlideUI> ("DailyBonus");
		// The daily bonus starts above the screen at y 1000, not at the -1000 Wire gives a
		// SlideUI, because it is set before Wire.
		menu.script_dailyBonus.transform.localPosition = new Vector3 (0, 1000, 0);
		Wire (menu);
		Add<SettingsButtonHandler> ("SettingsButtonHandler").mg_settingsPage = New ("SettingsPage", null, false);

		var buttons = Add<MenuButtonSlideHandler> ("MenuButtons");
		buttons.mv_slideOut = new Vector3 (-1000, 0, 0);
		// OutMenuButton pairs its four times with this array by index, so there are exactly four
		// buttons and their order sets which time each takes.
		buttons.script_menuButtons = new [] { "Btn_Play", "Btn_Store", "Btn_Settings", "Btn_About" }.Select (n => Add<SlideUI> (n, buttons.gameObject)).ToArray ();
		var play = buttons.script_menuButtons [0].gameObject;
		play.AddComponent<Image> ();
		play.AddComponent<Button> ();
		// Only Play gets an Image, a Button and the click animation, whose overlay starts clear.
		Wire (play.AddComponent<ButtonClickAnimation> ()).mImg_overlay.color = Clear;

		var road = Add<MenuRoad> ("MenuRoad");
		// The road component moves its own object.
		road.road = road.gameObject;
		road.speed = 30;
		road.transform.localPosition = new Vector3 (-15, -28, 72);
		road.transform.localRotation = Quaternion.Euler (0, 90, 0);
		var cars = Add<RandomObjects> ("RandomCars");
		cars.allObjects = new [] { New ("MenuCar_1", cars.gameObject), New ("MenuCar_2", cars.gameObject), New ("MenuCar_3", cars.gameObject) };
		var backdrop = Add<Renderer> ("Backdrop");
		backdrop.gameObject.AddComponent<MaterialOffsetChange> ().Xaxis = true;
	}

	static void CarSelection ()
	{
		var camera = WithInput (New ("CameraHandler").AddComponent<CameraHandler> ());
		camera.carBase = New ("carBase", New ("CarBaseParent"));
		// Ten cars, Car_1 to Car_10, under carBase, one for each of the ten prices below.
		camera.mt_vehicleArray = Enumerable.Range (1, 10).Select (i => New ("Car_" + i, camera.carBase).transform).ToArray ();
		camera.mg_btnChangeGroup = New ("ChangeGroup", null, false);
		New ("Btn_Next", camera.mg_btnChangeGroup);
		New ("Btn_Prev", camera.mg_btnChangeGroup);
		camera.shareBtn1 = New ("shareBtn1", null, false);
		camera.shareBtn2 = New ("shareBtn2", null, false);
		Wire (camera);
		// Only the first car gets a display handler, with two children tagged Wheel and a body.
		var car = camera.mt_vehicleArray [0].gameObject.AddComponent<CarDisplayHandler> ();
		car.wheelTransform = new List<Transform> ();
		New ("Wheel_1", car.gameObject).tag = "Wheel";
		New ("Wheel_2", car.gameObject).tag = "Wheel";
		New ("Body", car.gameObject);

		var ui = New ("CarSelectionUIHandler").AddComponent<CarSelectionUIHandler> ();
		// Index 0 is car 1, which costs nothing.
		ui.mi_costOfCar = new [] { 0, 1000, 2500, 4000, 6000, 8000, 10000, 13000, 16000, 20000 };
		ui.PriceTexts = new Text [0];
		// Button i serves car i + 1, matching VehicleVideoManager's key table, which starts at car
		// 2; for i = 3 this makes watchVideoBtn3 for car 4 with text Count_4 in field countText2,
		// and for i = 1 field countText.
		for (int i = 1; i <= 9; i++)
		{
			var video = Add<VehicleVideoManager> ("watchVideoBtn" + i);
			video.mi_carNumber = i + 1;
			video.mtext_count = Add<TextMesh> ("Count_" + (i + 1), video.gameObject);
			typeof (CarSelectionUIHandler).GetField ("watchVideoBtn" + i).SetValue (ui, video.gameObject);
			typeof (CarSelectionUIHandler).GetField (i == 1 ? "countText" : "countText" + (i - 1)).SetValue (ui, video.mtext_count);
		}
		ui.script_unlockAnim = Add<BuyUnlockAnimation> ("Btn_UnlockAllCars");
		ui.script_store = Add<SlideUI> ("script_store");
		ui.script_store.transform.localPosition = new Vector3 (0, 1000, 0);
		Wire (ui).mImg_storeAlpha.color = Clear;
		// The close-store image starts at scale zero, hidden.
		ui.mImg_closeStore.transform.localScale = Vector3.zero;
		Add<AchievementHandler> ("AchievementHandler");
	}

	static void LevelSelection ()
	{
		var levels = WithInput (New ("LevelSelectionManager").AddComponent<LevelSelectionManager> ());
		levels.mg_levelSelectionParent = New ("Levels");
		// The level grid starts at scale zero.
		levels.mg_levelSelectionParent.transform.localScale = Vector3.zero;
		// Each of 15 tiles has a BoxCollider so a tap sends OnMouseDown, a Select sprite carrying
		// its number, and a SelectedLevel whose video button is renamed per tile so Find tells
		// them apart.
		for (int i = 1; i <= 15; i++)
		{
			var tile = New ("Level_" + i, levels.mg_levelSelectionParent);
			tile.AddComponent<BoxCollider> ();
			Add<TextMesh> ("Number_" + i, Add<SpriteRenderer> ("Select_" + i, tile).gameObject).text = "" + i;
			Wire (tile.AddComponent<SelectedLevel> ()).VideoButton.name = "VideoButton_" + i;
		}
		levels.mImg_badge = Add<Image> ("Badge");
		levels.mImg_badge.transform.localScale = Vector3.zero;
		levels.sprite_bronze = new Sprite { name = "bronze" };
		levels.sprite_silver = new Sprite { name = "silver" };
		levels.sprite_gold = new Sprite { name = "gold" };
		levels.script_unlockAnim = Add<BuyUnlockAnimation> ("Btn_UnlockAllLevels");
		levels.PriceTexts = new Text [0];
		levels.script_store = Add<SlideUI> ("script_store");
		levels.script_store.transform.localPosition = new Vector3 (0, 1000, 0);
		Wire (levels, false).mImg_storeAlpha.color = Clear;
		levels.mImg_closeStore.transform.localScale = Vector3.zero;
		// maxValue 14 gives swipe positions 0 to 14, one per tile.
		Add<SwipeControl> ("SwipeControl").maxValue = 14;
	}

	static void Level ()
	{
		var levels = WithInput (New ("LevelManager").AddComponent<LevelManager> ());
		// 25 level data objects, all inactive.
		levels.mg_levelDataArray = Enumerable.Range (1, 25).Select (i => New ("LevelData_" + i, null, false)).ToArray ();
		Add<GameManager> ("GameManager");
		// Ten units a second forward, since PlayerManager moves by speed times frame time.
		Add<PlayerManager> ("PlayerCar").mf_speed = 10;
		Wire (Add<UIHandler> ("UIHandler")).mg_pausePage.SetActive (false);

		var win = Add<Image> ("LevelWin").gameObject.AddComponent<LevelWinTween> ();
		var fail = Add<Image> ("LevelFail").gameObject.AddComponent<LevelFailTween> ();
		fail.mg_fail = Add<Image> ("mg_fail").gameObject;
		// mg_fail is set first so Wire keeps its Image; Wire must run before the loop, which reads
		// fields it fills.
		Wire (win);
		Wire (fail);
		foreach (var g in new [] { win.mg_bronze, win.mg_silver, win.mg_gold, win.mg_fbLike, win.mg_fbShare, fail.mg_fail })
			g.transform.localScale = Vector3.zero;
		win.GetComponent<Image> ().color = Clear;
		fail.GetComponent<Image> ().color = Clear;
	}
}
