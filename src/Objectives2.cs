using UnityEngine;

/// <summary>
/// A level's objectives, set per level in the scene: its pick and drop steps in play order, the
/// spots for each, and what the guide arrow points to. GameplayController2 and LevelStatus read the
/// counters, and GameplayController2 advances them as each step is completed.
/// </summary>
public class Objectives2 : MonoBehaviour {

	public string[] objectiveSeq;
	public int objectiveDone;
	public GameObject[] pickPointArray;
	public GameObject[] dropPointArray;
	public int pickObjectiveDone;
	public int dropObjectiveDone;
	public GameObject[] arrowDirection;
	public int arrowDirectionDone;

	// objectiveDone is the index of the next step, so it passes the last entry once all are done.
	public bool isAllObjectivesDone {
		get { return objectiveDone >= objectiveSeq.Length; }
	}
}
