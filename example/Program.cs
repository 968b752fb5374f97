// The start: does the host's part (scenes, frames of 0.02 s) and plays as a player would.
// Usage: dotnet run --project example -- <vehicle 1-3> <levels to play>
using System;
using UnityEngine;

public static class Player
{
	static GameObject parked;

	/// <summary>Runs frames until done holds; a state the game never reaches stops the run.</summary>
	public static void RunUntil (Func<bool> done)
	{
		for (int frames = 0; !done (); frames++) {
			if (frames == 6000) throw new TimeoutException ("the game did not get there in 120 s");
			Host.Frame (0.02f);
		}
	}

	public static GameObject Car { get { return GameObject.FindGameObjectWithTag ("Player"); } }

	public static Objectives2 Goals {
		get { return Scenes.Game.levels.transform.GetChild (PlayerPrefs.GetInt ("LevelID") - 1).GetChild (1).GetComponent<Objectives2> (); }
	}

	/// <summary>Drives into a spot, as the physics reports it: its trigger, then both stop markers.</summary>
	public static void Park (GameObject trigger)
	{
		var spot = trigger.transform.parent;
		Car.transform.position = spot.position;
		for (int i = 0; i < 3; i++) Car.SendMessage ("OnTriggerEnter", spot.GetChild (i).GetComponent<Collider> ());
		parked = trigger;
	}

	/// <summary>Drives off the stop markers of the spot the car is parked in.</summary>
	public static void Leave ()
	{
		for (int i = 1; i < 3; i++) Car.SendMessage ("OnTriggerExit", parked.transform.parent.GetChild (i).GetComponent<Collider> ());
	}

	/// <summary>Waits until the next objective's spot shows and the car is free, then parks there until it is done.</summary>
	public static void Step ()
	{
		var goals = Goals;
		bool pick = goals.objectiveSeq [goals.objectiveDone] == "Pick";
		var trigger = pick ? goals.pickPointArray [goals.pickObjectiveDone] : goals.dropPointArray [goals.dropObjectiveDone];
		RunUntil (() => trigger.activeInHierarchy && !Car.GetComponent<Rigidbody> ().isKinematic);
		if (parked) Leave ();
		Park (trigger);
		int done = goals.objectiveDone;
		RunUntil (() => goals.objectiveDone > done);
		Console.WriteLine ((pick ? "picked up at " : "dropped at ") + trigger.transform.parent.name);
	}

	/// <summary>Plays every objective of the level just started, and waits for the result screen.</summary>
	public static void PlayLevel ()
	{
		while (!Goals.isAllObjectivesDone) Step ();
		RunUntil (() => Scenes.Current == "GameOverScene");
		Host.Frame (0.02f);
	}
}

public static class Program
{
	public static void Main (string[] args)
	{
		int levelsToPlay = int.Parse (args [1]);
		// The vehicle is chosen in a menu outside this code.
		PlayerPrefs.SetInt ("OffroadVehicleID", int.Parse (args [0]));
		Scenes.Install ();
		Scenes.Open ("LevelSelection");
		Scenes.Menu.OnSelect ();
		for (int played = 1; ; played++) {
			Player.RunUntil (() => Scenes.Current == "GamePlayOffroadTaxi");
			Host.Frame (0.02f);
			Player.PlayLevel ();
			Console.WriteLine ("result: level " + PlayerPrefs.GetInt ("LevelID") + " " + PlayerPrefs.GetString ("GameOver") + ", unlocked level " + PlayerPrefs.GetInt ("UnlockedLevel"));
			if (played == levelsToPlay) break;
			Scenes.Result.OnNextBtnClick ();
		}
		Scenes.Result.OnMainMenueBtnClick ();
		Player.RunUntil (() => Scenes.Current == "MainMenuScene");
	}
}
