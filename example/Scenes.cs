// The host's part of the scenes. Unity loads them from the project's scene files, which are not
// part of this code, so each is built here with just the objects the scripts look up by name or
// tag or have wired in their fields.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	// GameOver's restart and next load the scene before it, so the game scene sits just before it.
	public static readonly string[] BuildOrder = { "MainMenuScene", "LevelSelection", "GamePlayOffroadTaxi", "GameOverScene" };

	// Each level's parking spots in play order (pick, drop, and in levels 4 to 10 pick, drop again),
	// as GameplayController2 reveals them; each drop passenger stands at its pick spot's index.
	static readonly int[][] steps = {
		new[] { 0, 1 }, new[] { 2, 3 }, new[] { 1, 4 }, new[] { 4, 6, 5, 3 }, new[] { 6, 7, 12, 5 },
		new[] { 9, 8, 11, 6 }, new[] { 10, 12, 9, 5 }, new[] { 4, 2, 1, 7 }, new[] { 0, 4, 5, 8 }, new[] { 11, 6, 5, 2 },
	};

	public static string Current;
	public static LevelSelectionScene Menu;
	public static GameplayController2 Game;
	public static GameUIController InGameMenu;
	public static GameOver Result;

	public static void Install ()
	{
		Host.BuildOrder = BuildOrder;
		Host.BuildScene = Build;
	}

	/// <summary>Loads a scene, then runs the frame that builds it and the one that starts its scripts.</summary>
	public static void Open (string scene)
	{
		Application.LoadLevel (scene);
		Host.Frame (0.02f);
		Host.Frame (0.02f);
	}

	static void Build (string name)
	{
		Current = name;
		System.Console.WriteLine ("scene: " + name);
		if (name == "LevelSelection") BuildLevelMenu ();
		if (name == "GamePlayOffroadTaxi") BuildGameplay ();
		if (name == "GameOverScene") BuildResult ();
	}

	static GameObject Make (string name, Transform parent = null, string tag = "Untagged")
	{
		var made = new GameObject (name) { tag = tag };
		made.transform.SetParent (parent);
		return made;
	}

	static GameObject Hidden (string name)
	{
		var made = Make (name);
		made.SetActive (false);
		return made;
	}

	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	// The main camera with its audio source, and the ads object.
	static GameObject CameraAndAds ()
	{
		var camera = Make ("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioSource> ();
		Make ("Ads", null, "ads_obj").AddComponent<AdService> ();
		return camera;
	}

	static void BuildLevelMenu ()
	{
		CameraAndAds ();
		for (int i = 1; i <= 10; i++) {
			var button = Make (i.ToString ());
			button.AddComponent<Image> ();
			button.AddComponent<Button> ();
			Make ("Lock", button.transform);
		}
		Menu = Make ("LevelSelection").AddComponent<LevelSelectionScene> ();
		Menu.loadImage = Make ("Loading");
		Menu.lockImage = Make ("LockDialog");
		Menu.okBtn = Make ("OK", Menu.lockImage.transform);
		Menu.clickSound = Clip ("click");
	}

	static void BuildGameplay ()
	{
		var camera = CameraAndAds ();
		camera.AddComponent<RCC_Camera> ();
		Make ("Camera2").AddComponent<Camera> ().enabled = false;
		Make ("Arrow");
		var game = Game = Make ("GameplayController").AddComponent<GameplayController2> ();
		game.timeSlider = Make ("Slider").AddComponent<Slider> ();
		game.timeSlider.value = 100;

		game.parking_spots = new GameObject[13];
		game.pick_passangers = new GameObject[13];
		game.drop_passangers = new GameObject[13];
		for (int i = 0; i < 13; i++) {
			var spot = game.parking_spots [i] = Make ("Spot" + (i + 1), null, "parking");
			spot.transform.position = new Vector3 (40 * (i % 4) + 20, 0, 40 * (i / 4) + 20);
			Make ("Trigger", spot.transform, "Point" + (i + 1)).AddComponent<Collider> ();
			Make ("StopFront", spot.transform, "StopFrontCollider").AddComponent<Collider> ();
			Make ("StopRear", spot.transform, "StopRearCollider").AddComponent<Collider> ();
			game.pick_passangers [i] = Passenger<PickPassangerWalk> (spot, 3);
			game.drop_passangers [i] = Passenger<DropPassangerWalk> (spot, -3);
		}

		game.levels = Make ("Levels");
		for (int l = 0; l < 10; l++) {
			var level = Make ("Level" + (l + 1), game.levels.transform);
			Make ("Environment", level.transform);
			var goals = Make ("Objectives", level.transform).AddComponent<Objectives2> ();
			int[] spots = steps [l];
			goals.objectiveSeq = new string[spots.Length];
			goals.arrowDirection = new GameObject[spots.Length];
			goals.pickPointArray = new GameObject[spots.Length / 2];
			goals.dropPointArray = new GameObject[spots.Length / 2];
			for (int k = 0; k < spots.Length; k++) {
				var spot = game.parking_spots [spots [k]];
				goals.objectiveSeq [k] = k % 2 == 0 ? "Pick" : "Drop";
				(k % 2 == 0 ? goals.pickPointArray : goals.dropPointArray) [k / 2] = spot.transform.GetChild (0).gameObject;
				goals.arrowDirection [k] = spot;
				// The level being loaded has its drop passengers stand at their drop spots.
				if (k % 2 == 1 && l == PlayerPrefs.GetInt ("LevelID") - 1)
					game.drop_passangers [spots [k - 1]].transform.position = spot.transform.position + new Vector3 (-3, 0, 0);
			}
			level.SetActive (false);
		}

		game.vehicles = new GameObject[3];
		game.drop_spawn_target = new Transform[3];
		for (int v = 0; v < 3; v++) {
			var car = game.vehicles [v] = Make ("Vehicle" + (v + 1), null, "Player");
			car.AddComponent<Rigidbody> ();
			car.AddComponent<LevelStatus> ().levels = game.levels;
			game.drop_spawn_target [v] = Make ("DropSpawn", car.transform).transform;
			game.drop_spawn_target [v].localPosition = new Vector3 (-1.5f, 0, 0);
		}
		game.vehicleStartPos = new Transform[10];
		for (int l = 0; l < 10; l++) {
			game.vehicleStartPos [l] = Make ("Start" + (l + 1)).transform;
			game.vehicleStartPos [l].position = new Vector3 (-20, 0, 10 * l);
		}
		BuildInGameMenu (camera.GetComponent<AudioSource> ());
	}

	// A passenger standing beside its spot. A drop passenger's walk from the car must end within
	// the 1 s before the result loads, as its flags outlive the scene.
	static GameObject Passenger<T> (GameObject spot, float side) where T : MonoBehaviour, new ()
	{
		var passenger = Make (typeof (T).Name, null, "Passanger");
		passenger.transform.position = spot.transform.position + new Vector3 (side, 0, 0);
		passenger.AddComponent<Animation> ();
		passenger.AddComponent<T> ();
		return passenger;
	}

	public static GameUIController BuildInGameMenu (AudioSource audio)
	{
		var menu = InGameMenu = Make ("GameUI").AddComponent<GameUIController> ();
		menu.pauseGameDialogueBg = Make ("PauseDialog");
		menu.gameObjectiveDialog = Make ("ObjectiveDialog");
		menu.okBtn = Make ("OK");
		menu.playContinueBtn = Make ("Continue");
		menu.button_controller_pressed = Make ("ButtonSteering");
		menu.tilt_controller_pressed = Make ("TiltSteering");
		menu.steering_controller_pressed = Make ("WheelSteering");
		menu.audiosource = audio;
		menu.clickSound = Clip ("click");
		menu.hornSound = Clip ("horn");
		return menu;
	}

	static void BuildResult ()
	{
		CameraAndAds ();
		Make ("Tag").AddComponent<Image> ();
		Make ("Restart_1");
		var result = Result = Make ("GameOver").AddComponent<GameOver> ();
		result.NextButton = Make ("Next");
		result.loadingImage = Make ("Loading");
		result.restart2 = Hidden ("Restart_2");
		result.rateUsDialog = Hidden ("RateUs");
		result.timesUpDialog = Hidden ("TimesUp");
		result.levelCompleteDialog = Hidden ("LevelComplete");
		result.gameoverDialog = Hidden ("GameFail");
		result.clickSound = Clip ("click");
		result.levelCompleteSound = Clip ("levelComplete");
		result.timesUpSound = Clip ("timesUp");
		result.levelFailSound = Clip ("levelFail");
	}
}
