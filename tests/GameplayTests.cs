/*
 * Plays levels through the Player and Scenes helpers and checks the game's response: level and
 * vehicle setup, the timed hold at pick and drop points, the passenger walks, the guide arrow,
 * level completion and the in-game menu. Time moves only through Host.Frame, directly or via Run
 * and Player.RunUntil, so many assertions pin a change down between two frame counts.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
	/// <summary>
	/// Frozen reads the car's Rigidbody; the tests expect it kinematic for the whole hold and
	/// passenger walk.
	/// </summary>
	static bool Frozen { get { return Player.Car.GetComponent<Rigidbody> ().isKinematic; } }
	static bool Camera2On { get { return GameObject.Find ("Camera2").GetComponent<Camera> ().enabled; } }

	[Fact]
	public void LevelStartShowsTheLevelTheVehicleAndTheFirstPickup ()
	{
		// Level and vehicle IDs are one-based: level 4 shows child 3 of levels, and vehicle 2 is
		// vehicles[1], placed at vehicleStartPos[3]; for this level the spot arrays are checked at
		// index 4.
		StartLevel (4, 2);
		var game = Scenes.Game;
		for (int level = 0; level < 10; level++)
			Assert.Equal (level == 3, game.levels.transform.GetChild (level).gameObject.activeSelf);
		for (int vehicle = 0; vehicle < 3; vehicle++)
			Assert.Equal (vehicle == 1, game.vehicles [vehicle].activeSelf);
		Assert.Same (game.vehicles [1].transform, Camera.main.GetComponent<RCC_Camera> ().playerCar);
		Assert.Equal (game.vehicleStartPos [3].position, game.vehicles [1].transform.position);
		for (int spot = 0; spot < 13; spot++) {
			Assert.Equal (spot == 4, game.parking_spots [spot].activeSelf);
			Assert.Equal (spot == 4, game.pick_passangers [spot].activeSelf);
			Assert.False (game.drop_passangers [spot].activeSelf);
		}
		Assert.False (game.timeSlider.gameObject.activeSelf);
	}

	[Fact]
	public void PickingAPassengerUp ()
	{
		StartLevel (1, 1);
		var game = Scenes.Game;
		var goals = Player.Goals;
		Player.Park (goals.pickPointArray [0]);
		var seen = new List<float> ();
		Player.RunUntil (() => {
			// A value is added only when it differs from the last one, so seen holds each slider
			// step once: the hold counts down from 100 to 0 in steps of 20.
			if (seen.Count == 0 || seen [seen.Count - 1] != game.timeSlider.value) seen.Add (game.timeSlider.value);
			return game.timeSlider.value == 0;
		});
		Assert.Equal (new float[] { 100, 80, 60, 40, 20, 0 }, seen);

		// One frame past zero is needed before the pickup takes effect.
		Host.Frame (0.02f);
		Assert.True (Frozen);
		Assert.True (Camera2On);
		Assert.True (PickPassangerWalk.not_reached_pick_passanger);
		Assert.Equal (1, goals.objectiveDone);
		Assert.Equal (1, goals.arrowDirectionDone);

		var passenger = game.pick_passangers [0];
		Player.RunUntil (() => !passenger.activeSelf);
		Assert.True (Vector3.Distance (passenger.transform.position, Player.Car.transform.position) < 1);
		Assert.False (PickPassangerWalk.not_reached_pick_passanger);
		// 0.58 s is 29 frames and the car is still held; 0.06 s more (3 frames) releases it, so
		// the release, along with the switch to the next parking spot and drop passenger, falls
		// between 0.58 and 0.64 s after the passenger vanishes.
		Run (0.58f);
		Assert.True (Frozen);
		Assert.False (game.parking_spots [1].activeSelf);
		Run (0.06f);
		Assert.False (Frozen);
		Assert.False (Camera2On);
		Assert.True (Camera.main.enabled);
		Assert.True (game.parking_spots [1].activeSelf);
		Assert.True (game.drop_passangers [0].activeSelf);
		Assert.False (game.parking_spots [0].activeSelf);
	}

	[Fact]
	public void DroppingAPassengerOffRevealsTheSecondPickup ()
	{
		StartLevel (4, 3);
		var game = Scenes.Game;
		var goals = Player.Goals;
		// The pickup is completed by Step, so the drop later brings objectiveDone to 2.
		Player.Step ();
		var passenger = game.drop_passangers [4];
		Player.RunUntil (() => passenger.activeSelf && !Frozen);
		// After the drop the passenger starts at drop_spawn_target[2] and must walk to within 1
		// unit of this position.
		var destination = passenger.transform.position;
		Player.Leave ();
		Player.Park (goals.dropPointArray [0]);
		Player.RunUntil (() => game.timeSlider.value == 0);
		Host.Frame (0.02f);
		Assert.True (DropPassangerWalk.not_reached_drop_passanger);
		Assert.True (Vector3.Distance (passenger.transform.position, game.drop_spawn_target [2].position) < 0.1f);
		Assert.True (Frozen);
		Assert.Equal (2, goals.objectiveDone);
		Assert.Equal (1, goals.dropObjectiveDone);

		Player.RunUntil (() => !passenger.activeSelf);
		Assert.True (DropPassangerWalk.passanger_dropped);
		Assert.True (Vector3.Distance (passenger.transform.position, destination) < 1);
		// 3.96 s is 198 frames; the release comes within the next 3 frames, and with it both drop
		// flags reset and spot 5 with its pickup passenger appear.
		Run (3.96f);
		Assert.True (Frozen);
		Assert.False (game.parking_spots [5].activeSelf);
		Run (0.06f);
		Assert.False (Frozen);
		Assert.False (DropPassangerWalk.passanger_dropped || DropPassangerWalk.not_reached_drop_passanger);
		Assert.True (game.parking_spots [5].activeSelf);
		Assert.True (game.pick_passangers [5].activeSelf);
	}

	[Fact]
	public void LeavingEitherStopMarkerCancelsTheHold ()
	{
		StartLevel (1, 1);
		var trigger = Player.Goals.pickPointArray [0];
		// Runs twice, exiting through child 2 and then child 1 of the trigger's parent. Each round
		// parks again and 1.5 s (75 frames) lowers the slider two steps to 60; one exit then hides
		// it and resets it to 100.
		for (int marker = 2; marker > 0; marker--) {
			Player.Park (trigger);
			Run (1.5f);
			Assert.Equal (60, Scenes.Game.timeSlider.value);
			Player.Car.SendMessage ("OnTriggerExit", trigger.transform.parent.GetChild (marker).GetComponent<Collider> ());
			Host.Frame (0.02f);
			Assert.False (Scenes.Game.timeSlider.gameObject.activeSelf);
			Assert.Equal (100, Scenes.Game.timeSlider.value);
		}
		Run (5);
		Assert.Equal (0, Player.Goals.objectiveDone);
	}

	[Fact]
	public void ADropSpotDoesNothingWhileAPickupIsDue ()
	{
		StartLevel (1, 1);
		Player.Park (Player.Goals.dropPointArray [0]);
		Run (5);
		Assert.False (Scenes.Game.timeSlider.gameObject.activeSelf);
		Assert.Equal (0, Player.Goals.objectiveDone);
	}

	[Fact]
	public void GuideArrowTurnsToTheCurrentObjective ()
	{
		StartLevel (1, 1);
		var goals = Player.Goals;
		var arrow = GameObject.Find ("Arrow").transform;
		// A spare transform aimed with LookAt gives the expected angles for the arrow at each
		// objective.
		var probe = new GameObject ("Probe").transform;
		probe.LookAt (goals.arrowDirection [0].transform);
		var first = probe.eulerAngles;
		Assert.Equal (first, arrow.eulerAngles);
		Player.Step ();
		Host.Frame (0.02f);
		probe.LookAt (goals.arrowDirection [1].transform);
		Assert.Equal (probe.eulerAngles, arrow.eulerAngles);
		Assert.NotEqual (first, arrow.eulerAngles);
	}

	[Fact]
	public void FinishingEveryObjectiveCompletesTheLevel ()
	{
		StartLevel (4, 1);
		var goals = Player.Goals;
		while (!goals.isAllObjectivesDone) Player.Step ();
		// GameOver stays empty until the switch: 0.9 s (45 frames) after the last step the game
		// scene is still open, and 0.2 s (10 frames) later GameOverScene is, with LevelComplete
		// stored.
		Assert.Equal ("", PlayerPrefs.GetString ("GameOver"));
		Run (0.9f);
		Assert.Equal ("GamePlayOffroadTaxi", Scenes.Current);
		Run (0.2f);
		Assert.Equal ("GameOverScene", Scenes.Current);
		Assert.Equal ("LevelComplete", PlayerPrefs.GetString ("GameOver"));
	}

	[Fact]
	public void InGameMenu ()
	{
		StartLevel (1, 1);
		var menu = Scenes.InGameMenu;
		menu.puaseBtnOnClick ();
		Assert.True (menu.pauseGameDialogueBg.activeSelf);
		// Pause uses a timeScale of 0.001 and asks for a banner ad; the help dialog stops time
		// fully at 0, and both ways out restore 1.
		Assert.Equal (0.001f, Time.timeScale);
		Assert.Contains ("ads: banner", TakeLog ());
		menu.resumeBtnOnClick ();
		Assert.False (menu.pauseGameDialogueBg.activeSelf);
		Assert.Equal (1, Time.timeScale);

		menu.helpBtnOnClick ();
		Assert.True (menu.gameObjectiveDialog.activeSelf);
		Assert.True (menu.okBtn.activeSelf);
		Assert.False (menu.playContinueBtn.activeSelf);
		Assert.Equal (0, Time.timeScale);
		menu.playBtnContinueOnCliCk ();
		Assert.False (menu.gameObjectiveDialog.activeSelf);
		Assert.Equal (1, Time.timeScale);
		menu.helpBtnOnClick ();
		menu.OkBtnOnClickToHideHelpDialgue ();
		Assert.False (menu.gameObjectiveDialog.activeSelf);
		Assert.False (menu.okBtn.activeSelf);
		Assert.Equal (1, Time.timeScale);

		// The log is cleared first so the horn is its only line.
		TakeLog ();
		menu.HornSound ();
		Assert.Equal ("sound: horn", TakeLog ().Trim ());
		menu.restartBtnOnClick ();
		Host.Frame (0.02f);
		Assert.Equal ("GamePlayOffroadTaxi", Scenes.Current);
		// Restart builds a new menu instance, so the next call goes through Scenes.InGameMenu
		// again.
		Assert.NotSame (menu, Scenes.InGameMenu);
		Scenes.InGameMenu.mainMenuBtnOnClick ();
		Host.Frame (0.02f);
		Assert.Equal ("MainMenuScene", Scenes.Current);
	}

	[Fact]
	public void InGameMenuRestartsAStoppedClockAndFollowsTheSteeringMode ()
	{
		// A menu built with timeScale at 0 sets it back to 1 within one frame, and on each frame
		// it shows the indicator for the current steering setting.
		Time.timeScale = 0;
		var menu = Scenes.BuildInGameMenu (null);
		var settings = RCC_Settings.Instance;
		settings.useSteeringWheelForSteering = true;
		Host.Frame (0.02f);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (new[] { false, false, true }, Indicators (menu));
		// With both settings on, the tilt indicator wins over the steering wheel; with neither,
		// the button indicator shows.
		settings.useAccelerometerForSteering = true;
		Host.Frame (0.02f);
		Assert.Equal (new[] { false, true, false }, Indicators (menu));
		settings.useAccelerometerForSteering = settings.useSteeringWheelForSteering = false;
		Host.Frame (0.02f);
		Assert.Equal (new[] { true, false, false }, Indicators (menu));
	}

	static bool[] Indicators (GameUIController menu)
	{
		return new[] { menu.button_controller_pressed.activeSelf, menu.tilt_controller_pressed.activeSelf, menu.steering_controller_pressed.activeSelf };
	}
}
