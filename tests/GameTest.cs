using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts and the engine stand-in share static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine and game state, with the player's log captured.</summary>
public abstract class GameTest
{
	protected readonly StringWriter log = new StringWriter ();

	protected GameTest ()
	{
		Host.Reset ();
		Console.SetError (log);
		LevelStatus.isFrontColliderTriggered = LevelStatus.isRearColliderTriggered = false;
		LevelStatus.isPickPoint = LevelStatus.isDropPoint = false;
		PickPassangerWalk.not_reached_pick_passanger = PickPassangerWalk.pick_passanger_collide_with_vehicle = false;
		DropPassangerWalk.not_reached_drop_passanger = DropPassangerWalk.passanger_dropped = false;
		RCC_Settings.Instance.useAccelerometerForSteering = RCC_Settings.Instance.useSteeringWheelForSteering = false;
		Scenes.Current = null;
		Scenes.Install ();
	}

	protected static void StartLevel (int level, int vehicle)
	{
		PlayerPrefs.SetInt ("LevelID", level);
		PlayerPrefs.SetInt ("OffroadVehicleID", vehicle);
		Scenes.Open ("GamePlayOffroadTaxi");
	}

	protected static void Run (float seconds)
	{
		for (int frames = (int)Math.Round (seconds / 0.02f); frames > 0; frames--) Host.Frame (0.02f);
	}

	/// <summary>The log written since the last call.</summary>
	protected string TakeLog ()
	{
		string written = log.ToString ();
		log.GetStringBuilder ().Clear ();
		return written;
	}
}
