/*
 * Reads the player's trigger contacts into static flags that other scripts can read. Start caches
 * the current level's Objectives2. OnTriggerEnter compares a touched collider's tag with the next
 * pick or drop point and sets a flag only when the current objective step matches. The
 * stop-collider flags are set on enter and cleared on exit. The pick and drop flags are only ever
 * set in this class.
 */
using UnityEngine;

public class LevelStatus : MonoBehaviour 
{
	public static bool isRearColliderTriggered=false , isFrontColliderTriggered=false;
	public static bool isDropPoint=false , isPickPoint=false;
	int level_no;
	public GameObject levels;
	Objectives2 myObjectives;
	public GameplayController2 gamePlayCont;


	// Use this for initialization
	void Start () {

		level_no = PlayerPrefs.GetInt ("LevelID");
		// Levels are children in order, so LevelID 3 selects child index 2. That child's second
		// child holds the Objectives2.
		myObjectives = levels.transform.GetChild (level_no - 1).GetChild (1).gameObject.GetComponent<Objectives2> ();
		Debug.Log (myObjectives.objectiveSeq [myObjectives.objectiveDone] .Equals("Pick") +"LevelNo = "+level_no);
	
	}

	void OnTriggerEnter(Collider other)
	{

		Debug.Log (myObjectives.pickPointArray [myObjectives.pickObjectiveDone].tag + " = ispick = " + isPickPoint + " = isDrop = " + isDropPoint + " = I am in OnTriggerEnter = " + myObjectives.dropPointArray [myObjectives.dropObjectiveDone].tag);
				if (other.GetComponent<Collider> ().tag == "StopFrontCollider") 
				{
					isFrontColliderTriggered = true;
				} 
				else if (other.GetComponent<Collider> ().tag == "StopRearCollider")
				{
					isRearColliderTriggered = true;
				}
		else if (PlayerPrefs.GetInt ("LevelID") == level_no && other.GetComponent<Collider> ().tag == myObjectives.pickPointArray [myObjectives.pickObjectiveDone].tag && myObjectives.objectiveSeq [myObjectives.objectiveDone].Equals ("Pick")) {
			Debug.Log (level_no + " = I am in Pick TriggerEnter = " + isPickPoint);
			isPickPoint = true;

		}
		// This is a separate if outside the else-if chain, so the drop check runs even when a stop
		// collider or pick point already matched.
		if (PlayerPrefs.GetInt ("LevelID") == level_no && other.GetComponent<Collider> ().tag == myObjectives.dropPointArray [myObjectives.dropObjectiveDone].tag && myObjectives.objectiveSeq [myObjectives.objectiveDone].Equals ("Drop")) {
			Debug.Log (level_no + " = I am in Drop TriggerEnter = " + isDropPoint);
			isDropPoint = true;
		}

				


		}
	void OnTriggerExit(Collider other)
	{
		
		
		if (other.GetComponent<Collider> ().tag == "StopFrontCollider") {
			isFrontColliderTriggered = false;
		} else if (other.GetComponent<Collider> ().tag == "StopRearCollider") {
			isRearColliderTriggered = false;
		}
		
	}


}
