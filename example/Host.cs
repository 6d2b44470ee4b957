// The start: does the host's part, as a Unity scene and player would. It builds a scene's objects with the fields
// the scene sets, runs frames, turns each word into the player's tap, key or trigger, and prints what the player sees.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {

	/// <summary>
	/// Game time per frame; a wait=S word runs frames of this length until their sum reaches S, so
	/// wait=1 gives about 30 frames.
	/// </summary>
	const float FrameSeconds = 1f / 30;
	/// <summary>
	/// The names the first argument may be, each with the method that builds that scene's objects
	/// and registers its words.
	/// </summary>
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> {
		{ "Splash", Splash }, { "BikeSelection", BikeSelection }, { "Level", Level }, { "Store", Store }, { "Ads", Ads },
	};
	/// <summary>
	/// The actions for the current scene's words, emptied on each Run and filled by the scene's
	/// builder.
	/// </summary>
	static Dictionary<string, Action> words;
	static Action showMore;

	public static int Main (string[] args) {
		return Run (args) ? 0 : 1;
	}

	// A new launch of the game on SCENE, then each word in order; false (after the usage) for an unknown scene or word.
	public static bool Run (params string[] args) {
		// Reset must come first: it puts the platform back to LinuxPlayer and restores the game
		// assembly's static fields, so settings applied before it would be lost.
		Engine.Reset (typeof (Splash).Assembly);
		if (args.Length == 0 || !scenes.ContainsKey (args [0])) {
			return Usage ();
		}
		// Settings take effect before the scene is built, wherever they stand among the words. A
		// key other than seed, platform or adunit becomes an integer pref, so Coins=500 stores 500
		// under Coins. A value that fails its parse, as in seed=x, ends the run with the usage.
		foreach (var setting in args.Skip (1).Where (IsSetting)) {
			// The key is the text before the first '=' and the value is everything after it, so
			// adunit= gives an empty id.
			string key = setting.Split ('=') [0], value = setting.Substring (key.Length + 1);
			if (key == "seed" && int.TryParse (value, out int seed)) {
				UnityEngine.Random.InitState (seed);
			} else if (key == "platform" && Enum.TryParse (value, out RuntimePlatform platform)) {
				Application.platform = platform;
			} else if (key == "adunit") {
				_VGAdsIdScript._AdmobAndroidIntersetialID = value;
			} else if (int.TryParse (value, out int saved)) {
				PlayerPrefs.SetInt (key, saved);
			} else {
				return Usage ();
			}
		}
		words = new Dictionary<string, Action> ();
		showMore = null;
		Console.WriteLine ("> " + args [0]);
		// Loading sets the scene name that Show prints. The builder then makes the objects, and
		// active ones get Awake as behaviours are added. One frame then runs Start and the first
		// Update before the first screen is printed.
		SceneManager.LoadScene (args [0]);
		scenes [args [0]] ();
		Engine.Step (FrameSeconds);
		Show ();
		foreach (var word in args.Skip (1).Where (w => !IsSetting (w))) {
			Console.WriteLine ("> " + word);
			// A wait= whose number does not parse falls through to the word lookup, finds nothing
			// there and ends with the usage.
			if (word.StartsWith ("wait=") && float.TryParse (word.Substring (5), NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
				for (float t = 0; t < seconds; t += FrameSeconds) {
					Engine.Step (FrameSeconds);
				}
			} else if (words.TryGetValue (word, out var act)) {
				act ();
				Engine.Step (FrameSeconds);
				// Keys are let go after the word's single frame, so Input.GetKeyDown reports a
				// held key in that frame only.
				Input.held.Clear ();
			} else {
				return Usage ();
			}
			Show ();
		}
		return true;
	}

	// A word applied before the scene is built.
	static bool IsSetting (string word) {
		// Any word with '=' is a setting except wait=, which is a timed word run in its place
		// among the others.
		return word.Contains ('=') && !word.StartsWith ("wait=");
	}

	static bool Usage () {
		Console.WriteLine ("usage: example SCENE [WORD...]; before the scene: seed=N platform=NAME adunit=ID Key=N; then wait=S and\n"
			+ "  Splash\n  BikeSelection: next prev buy yes no play back escape\n  Level: star right left up water\n"
			+ "  Store: consumable nonconsumable subscription noads unlockall restore\n  Ads: show");
		return false;
	}

	static void Show () {
		// Objects are listed in the order they were made, and only those active along with all
		// their parents; the lines that follow give the text of each shown Text.
		var shown = Engine.objects.Where (o => o.activeInHierarchy).ToList ();
		Console.WriteLine ("  [" + SceneManager.GetActiveScene ().name + "] shown: " + string.Join (", ", shown.Select (Label)));
		foreach (var text in shown.Select (o => o.GetComponent<Text> ()).Where (t => t != null)) {
			Console.WriteLine ("  " + text.gameObject.name + ": " + text.text);
		}
		showMore?.Invoke ();
	}

	static string Label (GameObject o) {
		var animator = o.GetComponent<Animator> ();
		// An object whose Animator has Show set is printed with (Show) after its name, as in
		// BuyPanel(Show), which tells an opened panel from one that is merely active.
		return animator != null && animator.GetBool ("Show") ? o.name + "(Show)" : o.name;
	}

	static GameObject Make (string name, bool active = true, GameObject parent = null) {
		var o = new GameObject (name);
		if (parent != null) {
			o.transform.SetParent (parent.transform);
		}
		// Components are added after Make returns, so a behaviour on an object made inactive gets
		// no Awake until the object is activated.
		o.SetActive (active);
		return o;
	}

	// A word for a button: the player can tap it only while the screen shows it.
	static void Button (string word, string button, Action onClick) {
		// GameObject.Find sees only active objects, so the word for a hidden button does nothing
		// rather than failing.
		words [word] = () => {
			if (GameObject.Find (button) != null) {
				onClick ();
			}
		};
	}

	// Each AudioClip field gets a clip named after it.
	static void Clips (Component owner) {
		// GetFields with no flags returns public fields only, so a private clip field stays unset.
		foreach (var field in owner.GetType ().GetFields ().Where (f => f.FieldType == typeof (AudioClip))) {
			field.SetValue (owner, new AudioClip { name = field.Name });
		}
	}

	static void Splash () {
		Make ("Splash").AddComponent<Splash> ();
	}

	static void BikeSelection () {
		var screen = Make ("VehicleSelection").AddComponent<VehicleSelectiion> ();
		screen.CyclePriceTxt = Make ("CyclePriceTxt").AddComponent<Text> ();
		screen.PlayerCash = Make ("PlayerCash").AddComponent<Text> ();
		screen.RightButton = Make ("RightButton");
		screen.LeftButton = Make ("LeftButton");
		screen.NextButton = Make ("NextButton");
		screen.BuyButton = Make ("BuyButton");
		screen.NotEnough = Make ("NotEnough");
		screen.LockImage = Make ("LockImage");
		screen.BuyPanel = Make ("BuyPanel", false);
		screen.BuyPanel.AddComponent<Animator> ();
		screen.Loading = Make ("Loading", false);
		screen.CyclePosition = Make ("CyclePosition");
		// Range(1, 5) counts five numbers from 1, giving Bike1 to Bike5, all hidden and tagged
		// Player.
		screen.Cycles = Enumerable.Range (1, 5).Select (i => Make ("Bike" + i, false)).ToArray ();
		foreach (var cycle in screen.Cycles) {
			cycle.tag = "Player";
		}
		// Price by bike index: the second bike costs 300, so with Coins=500 buying it leaves 200.
		screen.CyclePrice = new int[] { 0, 300, 600, 900, 1200 };
		screen.VehicleLock = new int[5];
		Make ("BackButton");
		var panel = screen.BuyPanel.GetComponent<Animator> ();
		Button ("next", "RightButton", screen.NextBike);
		Button ("prev", "LeftButton", screen.PreviousBike);
		Button ("buy", "BuyButton", screen.Buybtn);
		Button ("play", "NextButton", screen.Nextscene);
		Button ("back", "BackButton", screen.BackScene);
		words ["yes"] = () => { if (panel.GetBool ("Show")) screen.Yesbtn (); };
		words ["no"] = () => { if (panel.GetBool ("Show")) screen.NoBtn (); };
		// Escape is held for this word's one frame only.
		words ["escape"] = () => Input.held.Add (KeyCode.Escape);
	}

	static void Level () {
		// Fog and a day skybox are the starting weather that showMore prints.
		RenderSettings.fog = true;
		RenderSettings.skybox = new Material { name = "DaySky" };
		var game = Make ("GameManager").AddComponent<GameManager> ();
		game.StarTxt = Make ("StarTxt").AddComponent<Text> ();
		game.Arrow = Make ("Arrow").transform;
		game.WinPanel = Make ("WinPanel", false);
		game.LoosePanel = Make ("LoosePanel", false);
		var sounds = Make ("SoundManager").AddComponent<SoundManager> ();
		sounds.gameObject.AddComponent<AudioSource> ();
		Clips (sounds);
		var weather = Make ("Weather").AddComponent<WeatherHandler> ();
		var weatherSound = weather.gameObject.AddComponent<AudioSource> ();
		Clips (weather);
		weather.NightSky = new Material { name = "NightSky" };
		weather.Light = Make ("Light");
		var light = weather.Light.AddComponent<Light> ();
		weather.Rains = Make ("Rains", false);
		weather.Lightning = Make ("Lightning", false);
		weather.Lightning.AddComponent<ParticleSystem> ();
		weather.Leafs = Make ("Leafs", false);
		var rings = Make ("Rings").AddComponent<Rings> ();
		for (int i = 1; i <= 3; i++) {
			var star = Make ("Star" + i, false, rings.gameObject);
			// The stars alternate sides 50 apart: Star1 at (20, 0, 50), Star2 at (-20, 0, 100),
			// Star3 at (20, 0, 150).
			star.transform.position = new Vector3 (i % 2 == 0 ? -20 : 20, 0, 50 * i);
			star.AddComponent<StarsPickups> ();
			Make ("StarEffect" + i, false, star);
		}
		rings.FinishFlag = Make ("FinishFlag", false);
		rings.FinishFlag.transform.position = new Vector3 (0, 0, 200);
		Make ("Timer").AddComponent<Timer> ().Time = 60;
		var player = Make ("Player");
		player.tag = "Player";
		var body = player.AddComponent<Collider> ();
		var water = Make ("Water");
		water.AddComponent<WaterHandler> ();
		var camera = Make ("Camera").AddComponent<camSwitcher> ();
		camera.cameraTarget = player.transform;
		Make ("controlHub").AddComponent<controlHub> ();
		var touch = Make ("TouchHandler").AddComponent<TouchHandler> ();
		// Touching a star: the player's collider goes as a trigger to whatever object the arrow
		// points at now.
		words ["star"] = () => game.ArrowTarget.gameObject.SendMessage ("OnTriggerEnter", body);
		words ["right"] = touch.onPointerDownRightButton;
		words ["left"] = touch.onPointerDownleftButton;
		words ["up"] = () => { touch.onPointerUpRightButton (); touch.onPointerUpleftButton (); };
		words ["water"] = () => water.SendMessage ("OnTriggerExit", body);
		// A missing camera target prints none and a missing arrow target prints nothing; a sound
		// is named only while the weather source loops.
		showMore = () => Console.WriteLine (string.Format (CultureInfo.InvariantCulture,
			"  steering {0:F2}, camera -> {1}, arrow -> {2} {3}\n  sky {4}, fog {5}, light {6} {7}, sound {8}",
			controlHub.Instance.Horizontal, camera.cameraTarget?.gameObject.name ?? "none", game.ArrowTarget?.gameObject.name, game.Arrow.forward,
			RenderSettings.skybox, RenderSettings.fog ? "on" : "off", light.intensity, light.color,
			weatherSound.loop ? weatherSound.clip + " (looping)" : "none"));
	}

	static void Store () {
		var store = Make ("Store").AddComponent<PurchasingScript> ();
		words ["consumable"] = store.BuyConsumable;
		words ["nonconsumable"] = store.BuyNonConsumable;
		words ["subscription"] = store.BuySubscription;
		words ["noads"] = store.BuyMyProduct1;
		words ["unlockall"] = store.BuyMyProduct2;
		words ["restore"] = store.RestorePurchases;
	}

	static void Ads () {
		Make ("AdmobVGScript").AddComponent<AdmobVGScript> ();
		// AdsHandler's Start runs in the first frame, after every object here exists, and it then
		// asks AdmobVGScript.Instance for an ad unless isAdsoff is 1.
		var ads = Make ("AdsHandler").AddComponent<AdsHandler> ();
		Make ("Loading");
		words ["show"] = ads.ShowIntersetialAd;
		showMore = () => Console.WriteLine ("  admobadspreloaded: " + ads.admobadspreloaded);
	}
}
