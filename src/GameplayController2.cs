/*
 * Runs a pick-up-and-drop taxi level. On start it reads the level and vehicle numbers from
 * PlayerPrefs, activates the matching level object, vehicle, first parking spot and pick
 * passenger, and fetches that level's Objectives2. FixedUpdate starts a five-step countdown on
 * timeSlider while both parking colliders reported by LevelStatus are triggered at a point whose
 * kind matches the current entry of objectiveSeq, and resets the countdown as soon as either
 * collider is released. When the slider reaches zero, Update swaps to Camera2, freezes the player
 * body, advances the Objectives2 counters and starts a delayed parking reset. Static flags on the
 * walk scripts then start the camera-switch coroutines, which restore the main camera and reveal
 * the next parking spot and passenger from per-level index tables.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class GameplayController2 : MonoBehaviour {

	public GameObject directionalArrow;
	public Slider timeSlider;
	/// <summary>
	/// Level number read from the "LevelID" key; it selects the child of levels at index levelno -
	/// 1 and the row used in every per-level table below.
	/// </summary>
	private int levelno;
	/// <summary>
	/// Start's loop indexes parking_spots, pick_passangers and drop_passangers together up to
	/// parking_spots.Length, so the other two arrays need at least as many entries; drop_passangers
	/// is also indexed up to 12 elsewhere.
	/// </summary>
	public GameObject[] parking_spots;
	public GameObject[] pick_passangers;
	public GameObject[] drop_passangers;
	/// <summary>
	/// One drop spawn target per vehicle, indexed by vehicle number minus one, the same way as
	/// vehicles.
	/// </summary>
	public Transform[] drop_spawn_target;
	/// <summary>
	/// Start positions, indexed by level number minus one.
	/// </summary>
	public Transform[] vehicleStartPos;
	/// <summary>
	/// Three vehicles, of which Start keeps active only the one matching "OffroadVehicleID" 1 to 3.
	/// </summary>
	public GameObject[] vehicles;
	public GameObject levels;
	public float[] startTime;
	/// <summary>
	/// Countdown steps left; set to 5 when a countdown starts and lowered by one per second in
	/// decreaseHealthBar.
	/// </summary>
	private float timeRemaining;
	private float percent;
	Objectives2 myObjectives;

	/// <summary>
	/// Counts of pickups and drops made in this level; they choose the row of the per-level tables
	/// and are zeroed in Start, since static fields keep their values across scene loads.
	/// </summary>
	private static int passanger_picked_count;
	private static int passanger_droped_count;
	/// <summary>
	/// Keeps FixedUpdate from starting a second countdown while one runs; cleared whenever a
	/// parking collider is released.
	/// </summary>
	public static bool isSliderLoading = false;


	void Start()
	{
		// Hide every spot and passenger first, so that only the ones chosen below for this level
		// are visible.
		for (int i = 0; i < parking_spots.Length; i++) {
			parking_spots [i].gameObject.SetActive (false);
			pick_passangers [i].gameObject.SetActive (false);
			drop_passangers [i].gameObject.SetActive (false);
		}
		passanger_picked_count = 0;
		passanger_droped_count = 0;
		// "LevelID" is written by the level selection screen; a value of 0 would make GetChild(-1)
		// throw on the next line.
		levelno = PlayerPrefs.GetInt ("LevelID");

		levels.transform.GetChild (levelno - 1).gameObject.SetActive (true);


		// The level's second child carries the Objectives2 component that holds the objective
		// sequence and the progress counters read by FixedUpdate and Update.
		myObjectives = levels.transform.GetChild (levelno - 1).GetChild (1).gameObject.GetComponent<Objectives2> ();
		Debug.Log (	levels.transform.GetChild (levelno - 1).GetChild (1).gameObject.name);
		Time.timeScale = 1f;

		// Hide the countdown slider unless the vehicle already sits with both colliders triggered.
		if (!LevelStatus.isFrontColliderTriggered && !LevelStatus.isRearColliderTriggered) {
			timeSlider.gameObject.SetActive (false);
			Time.timeScale = 1f;
		}
		// Vehicle number 1, 2 or 3 activates the matching entry of vehicles and points the RCC
		// camera at it; any other value leaves the vehicles as the scene has them and leaves the
		// camera target unchanged.
		if (PlayerPrefs.GetInt ("OffroadVehicleID") == 1) {
			vehicles [0].gameObject.SetActive (true);
			vehicles [1].gameObject.SetActive (false);
			vehicles [2].gameObject.SetActive (false);
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCC_Camera> ().playerCar = vehicles [0].transform;
		}

		if (PlayerPrefs.GetInt ("OffroadVehicleID") == 2) {
			vehicles [0].gameObject.SetActive (false);
			vehicles [1].gameObject.SetActive (true);
			vehicles [2].gameObject.SetActive (false);
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCC_Camera> ().playerCar = vehicles [1].transform;
		}

		if (PlayerPrefs.GetInt ("OffroadVehicleID") == 3) {
			vehicles [0].gameObject.SetActive (false);
			vehicles [1].gameObject.SetActive (false);
			vehicles [2].gameObject.SetActive (true);
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCC_Camera> ().playerCar = vehicles [2].transform;
		}
		// Replaces any Inspector value with the scene object named "Arrow", which Update turns
		// toward the current target.
		directionalArrow = GameObject.Find ("Arrow");
		// This comparison holds here because levelno was just read from the same key; it resets
		// the point flags and the slider guard before the vehicle is placed.
		if (PlayerPrefs.GetInt ("LevelID") == levelno) {
			
			LevelStatus.isDropPoint = false;
			LevelStatus.isPickPoint = false;
			isSliderLoading = false;
			// For levels 1 to 10 the chosen vehicle moves to vehicleStartPos[levelno - 1], and one
			// parking spot and pick passenger sharing an index are enabled; for example level 4
			// enables index 4 and level 6 enables index 9. Other level numbers get neither.
			if (levelno == 1) {
				vehicles [PlayerPrefs.GetInt ("OffroadVehicleID") -1].gameObject.transform.position = vehicleStartPos [0].transform.position;
				parking_spots [0].gameObject.SetActive (true);
				pick_passangers [0].gameObject.SetActive (true);
			} else if (levelno == 2) {
				vehicles [PlayerPrefs.GetInt ("OffroadVehicleID") -1].gameObject.transform.position = vehicleStartPos [1].transform.position;
				parking_spots [2].gameObject.SetActive (true);
				pick_passangers [2].gameObject.SetActive (true);
			} else if (levelno == 3) {
				vehicles [PlayerPrefs.GetInt ("OffroadVehicleID") -1].gameObject.transform.position = vehicleStartPos [2].transform.position;
			
				parking_spots [1].gameObject.SetActive (true);
				pick_passangers [1].gameObject.SetActive (true);
			} else if (levelno == 4) {
				vehicles [PlayerPrefs.GetInt ("OffroadVehicleID") -1].gameObject.transform.position = vehicleStartPos [3].transform.position;
				parking_spots [4].gameObject.SetActive (true);
				pick_passangers [4].gameObject.SetActive (true);
			} else if (levelno == 5) {
				vehicles [PlayerPrefs.GetInt ("OffroadVehicleID") -1].gameObject.transform.position = vehicleStartPos [4].transform.position;
				parking_spots [6].gameObject.SetActive (true);
				pick_passangers [6].gameObject.SetActive (true);
			} else if (levelno == 6) {
				vehicles [PlayerPrefs.GetInt ("OffroadVehicleID") -1].gameObject.transform.position = vehicleStartPos [5].transform.position;
				parking_spots [9].gameObject.SetActive (true);
				pick_passangers [9].gameObject.SetActive (true);
			} else if (levelno == 7) {
				vehicles [PlayerPrefs.GetInt ("OffroadVehicleID") -1].gameObject.transform.position = vehicleStartPos [6].transform.position;
				parking_spots [10].gameObject.SetActive (true);
				pick_passangers [10].gameObject.SetActive (true);
			} else if (levelno == 8) {
				vehicles [PlayerPrefs.GetInt ("OffroadVehicleID") -1].gameObject.transform.position = vehicleStartPos [7].transform.position;
				parking_spots [4].gameObject.SetActive (true);
				pick_passangers [4].gameObject.SetActive (true);
			} else if (levelno == 9) {
				vehicles [PlayerPrefs.GetInt ("OffroadVehicleID") -1].gameObject.transform.position = vehicleStartPos [8].transform.position;
				parking_spots [0].gameObject.SetActive (true);
				pick_passangers [0].gameObject.SetActive (true);
			} else if (levelno == 10) {
				vehicles [PlayerPrefs.GetInt ("OffroadVehicleID") -1].gameObject.transform.position = vehicleStartPos [9].transform.position;
				parking_spots [11].gameObject.SetActive (true);
				pick_passangers [11].gameObject.SetActive (true);
			}
		}



	}

	/// <summary>
	/// Called once per second through InvokeRepeating and maps the steps left to a percentage of
	/// five: starting from 5 the slider reads 80, 60, 40, 20 and then 0 on the fifth call, about
	/// four seconds in, because the first call comes after 0.01 s. Zero is the value Update waits
	/// for.
	/// </summary>
	private void decreaseHealthBar(){
		timeRemaining--;
		percent = Mathf.Round(timeRemaining/5 * 100);
		timeSlider.value = percent;
	}

	/// <summary>
	/// Waits the given seconds, stores "LevelComplete" under the "GameOver" key and loads
	/// GameOverScene.
	/// </summary>
	IEnumerator LevelComplete(float time){
		yield return new WaitForSeconds (time);
		PlayerPrefs.SetString ("GameOver", "LevelComplete");
		Application.LoadLevel ("GameOverScene");
	}


	/// <summary>
	/// FixedUpdate starts this on every physics step while the pick flag is set, so several copies
	/// may run. Each copy waits 0.6 s, clears the flag, returns control to the main camera and the
	/// unfrozen player body, and then enables the parking spot and drop passenger for the pickup
	/// just made. Repeating SetActive(true) leaves the same state, so all copies end the same way.
	/// </summary>
	IEnumerator SwitchPickCamera(){
		yield return new WaitForSeconds (.6f);
		PickPassangerWalk.pick_passanger_collide_with_vehicle = false;
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponentInChildren<Camera> ().enabled = true;
		GameObject.FindGameObjectWithTag ("Player").GetComponentInParent<Rigidbody> ().isKinematic = false;
		GameObject.Find ("Camera2").GetComponent<Camera> ().enabled = false;

		// Table keyed by level and pickup count. For example, level 5 after its second pickup
		// enables parking spot 5 and drop passenger 12, the same drop passenger that Update moves
		// when that drop completes.
		if (levelno == 1 && passanger_picked_count == 1) {
			parking_spots [1].SetActive (true);
			drop_passangers [0].SetActive (true);
		}
		if (levelno == 2 && passanger_picked_count == 1) {
			parking_spots [3].SetActive (true);
			drop_passangers [2].SetActive (true);
		}
		if (levelno == 3 && passanger_picked_count == 1) {
			parking_spots [4].SetActive (true);
			drop_passangers [1].SetActive (true);
		}
		if (levelno == 4) {
			if (passanger_picked_count == 1) {
				
				parking_spots [6].SetActive (true);
				drop_passangers [4].SetActive (true);
			}
			if (passanger_picked_count == 2) {
				
				parking_spots [3].SetActive (true);
				drop_passangers [5].SetActive (true);
			}
		}
		if (levelno == 5) {
			if (passanger_picked_count == 1) {
				
				parking_spots [7].SetActive (true);
				drop_passangers [6].SetActive (true);
			}
			if (passanger_picked_count == 2) {
				
				parking_spots [5].SetActive (true);
				drop_passangers [12].SetActive (true);
			}
		}
		if (levelno == 6) {
			if (passanger_picked_count == 1) {
				
				parking_spots [8].SetActive (true);
				drop_passangers [9].SetActive (true);
			}
			if (passanger_picked_count == 2) {
				
				parking_spots [6].SetActive (true);
				drop_passangers [11].SetActive (true);
			}
		}
		if (levelno == 7) {
			if (passanger_picked_count == 1) {
				
				parking_spots [12].SetActive (true);
				drop_passangers [10].SetActive (true);
			}
			if (passanger_picked_count == 2) {
				
				parking_spots [5].SetActive (true);
				drop_passangers [9].SetActive (true);
			}
		}
		if (levelno == 8) {
			if (passanger_picked_count == 1) {
				
				parking_spots [2].SetActive (true);
				drop_passangers [4].SetActive (true);
			}
			if (passanger_picked_count == 2) {
				
				parking_spots [7].SetActive (true);
				drop_passangers [1].SetActive (true);
			}
		}
		if (levelno == 9) {
			if (passanger_picked_count == 1) {
				
				parking_spots [4].SetActive (true);
				drop_passangers [0].SetActive (true);
			}
			if (passanger_picked_count == 2) {
				
				parking_spots [8].SetActive (true);
				drop_passangers [5].SetActive (true);
			}
		}
		if (levelno == 10) {
			if (passanger_picked_count == 1) {
				
				parking_spots [6].SetActive (true);
				drop_passangers [11].SetActive (true);
			}
			if (passanger_picked_count == 2) {
				
				parking_spots [2].SetActive (true);
				drop_passangers [5].SetActive (true);
			}
		}

	}

	/// <summary>
	/// Runs one second after a pickup or drop. Clearing both collider flags makes FixedUpdate hide
	/// the slider and refill it to 100, so Update no longer sees zero; it then hides the first
	/// active object tagged "parking".
	/// </summary>
	IEnumerator parkingSpriteDisable(){
		yield return new WaitForSeconds (1f);
		LevelStatus.isFrontColliderTriggered = false;
		LevelStatus.isRearColliderTriggered = false;
		GameObject.FindGameObjectWithTag ("parking").gameObject.SetActive (false);
	}

	/// <summary>
	/// Works like SwitchPickCamera, but with a 4 s delay and clearing both drop flags. After the
	/// first drop in levels 4 to 10 it enables the parking spot and pick passenger for the second
	/// pickup, for example index 12 in level 5; levels 1 to 3 and second drops only log a message.
	/// </summary>
	IEnumerator SwitchDropCamera(){
		yield return new WaitForSeconds (4f);
		DropPassangerWalk.passanger_dropped = false;
		DropPassangerWalk.not_reached_drop_passanger = false;
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponentInChildren<Camera> ().enabled = true;
		GameObject.FindGameObjectWithTag ("Player").GetComponentInParent<Rigidbody> ().isKinematic = false;
		GameObject.Find ("Camera2").GetComponent<Camera> ().enabled = false;

		if (levelno == 1 && passanger_droped_count == 1) {
			Debug.Log ("Do nothing");
		}
		if (levelno == 2 && passanger_droped_count == 1) {
			Debug.Log ("Do nothing");
		}
		if (levelno == 3 && passanger_droped_count == 1) {
			Debug.Log ("Do nothing");
		}
		if (levelno == 4) {
			if (passanger_droped_count == 1) {
				
				parking_spots [5].SetActive (true);
				pick_passangers [5].SetActive (true);
			}
			if (passanger_droped_count == 2) {
				
				Debug.Log ("Do nothing");
			}
		}
		if (levelno == 5) {
			if (passanger_droped_count == 1) {
				
				parking_spots [12].SetActive (true);
				pick_passangers [12].SetActive (true);
			}
			if (passanger_droped_count == 2) {
				
				Debug.Log ("Do nothing");
			}
		}
		if (levelno == 6) {
			if (passanger_droped_count == 1) {
				
				parking_spots [11].SetActive (true);
				pick_passangers [11].SetActive (true);
			}
			if (passanger_droped_count == 2) {
				
				Debug.Log ("Do nothing");
			}
		}
		if (levelno == 7) {
			if (passanger_droped_count == 1) {
				
				parking_spots [9].SetActive (true);
				pick_passangers [9].SetActive (true);
			}
			if (passanger_droped_count == 2) {
				
				Debug.Log ("Do nothing");
			}
		}
		if (levelno == 8) {
			if (passanger_droped_count == 1) {
				
				parking_spots [1].SetActive (true);
				pick_passangers [1].SetActive (true);
			}
			if (passanger_droped_count == 2) {
				
				Debug.Log ("Do nothing");
			}
		}
		if (levelno == 9) {
			if (passanger_droped_count == 1) {
				
				parking_spots [5].SetActive (true);
				pick_passangers [5].SetActive (true);
			}
			if (passanger_droped_count == 2) {
				
				Debug.Log ("Do nothing");
			}
		}
		if (levelno == 10) {
			if (passanger_droped_count == 1) {
				
				parking_spots [5].SetActive (true);
				pick_passangers [5].SetActive (true);
			}
			if (passanger_droped_count == 2) {
				
				Debug.Log ("Do nothing");
			}
		}

	}

	/// <summary>
	/// Once per physics step, turns the walk scripts' static flags into camera-switch coroutines
	/// and starts or resets the countdown from the collider flags.
	/// </summary>
	void	FixedUpdate()
	{
		Debug.Log ("Objective done: " + myObjectives.objectiveDone);
		Debug.Log ("FrontTrigger: " + LevelStatus.isFrontColliderTriggered + "    RearTriggered: " + LevelStatus.isRearColliderTriggered);
		if (PickPassangerWalk.pick_passanger_collide_with_vehicle) {
			StartCoroutine ("SwitchPickCamera");
		}
		if (DropPassangerWalk.passanger_dropped) {

			StartCoroutine ("SwitchDropCamera");
		}

		// A countdown starts only when both colliders are triggered, no countdown is running, and
		// the flag for the current point agrees with the current objective; at a pick point while
		// objectiveSeq[objectiveDone] is "Drop", nothing starts.
		if (LevelStatus.isFrontColliderTriggered && LevelStatus.isRearColliderTriggered && !isSliderLoading) {
			
			if ( PlayerPrefs.GetInt ("LevelID") == levelno && LevelStatus.isPickPoint && myObjectives.objectiveSeq[myObjectives.objectiveDone].Equals("Pick")) {
					Debug.Log ("i am in pick fixed update");
					// Setting the guard before InvokeRepeating keeps the next physics step from
					// scheduling a second repeating call, which would make the count fall twice as
					// fast.
					isSliderLoading = true;
					timeSlider.gameObject.SetActive (true);
					timeRemaining = 5;
					InvokeRepeating("decreaseHealthBar" , 0.01f ,1f);

				}

			if (PlayerPrefs.GetInt ("LevelID") == levelno && LevelStatus.isDropPoint && myObjectives.objectiveSeq [myObjectives.objectiveDone].Equals ("Drop")) {
					Debug.Log ("i am in drop fixed update");
					isSliderLoading = true;

					timeSlider.gameObject.SetActive (true);
					timeRemaining = 5;
					InvokeRepeating ("decreaseHealthBar", 0.01f, 1f);

				}
			}
		// Releasing either collider aborts any countdown: the guard is cleared, the repeating call
		// is cancelled and the slider is refilled to 100, so the vehicle must stay parked for the
		// whole count. This branch also runs on every idle step.
		if (!LevelStatus.isFrontColliderTriggered || !LevelStatus.isRearColliderTriggered) {
			Debug.Log (LevelStatus.isFrontColliderTriggered+""+LevelStatus.isRearColliderTriggered);
			isSliderLoading = false;
			timeSlider.gameObject.SetActive (false);
			CancelInvoke ("decreaseHealthBar");
			timeSlider.value = 100;

			Debug.Log ("InFixedUpdate .. timeSliderOff");
			}


		}

	void Update (){
		Debug.Log ("drop not reached =" + DropPassangerWalk.not_reached_drop_passanger);
		Debug.Log ("pick not reached =" + PickPassangerWalk.not_reached_pick_passanger);
		Debug.Log ("Is Pick point in update value:" + LevelStatus.isPickPoint);
		// Points the arrow at the Objectives2 target at arrowDirectionDone, which each completed
		// pick or drop advances up to the last index.
		directionalArrow.transform.LookAt (myObjectives.arrowDirection[myObjectives.arrowDirectionDone].transform);
		// A new LevelComplete coroutine starts on every frame in which all objectives are reported
		// done, so the scene changes about one second after the first such frame.
		if (myObjectives.isAllObjectivesDone) {
			Debug.Log ("All objectives done");
			StartCoroutine (LevelComplete (1f));
		}
		// A pickup completes when the countdown has reached exactly 0 at a pick point whose
		// current objective is "Pick".
		if(PlayerPrefs.GetInt ("LevelID") == levelno && timeSlider.value == 0 && LevelStatus.isPickPoint && myObjectives.objectiveSeq[myObjectives.objectiveDone].Equals("Pick")){
			Debug.Log ("I am in pick now");
			PickPassangerWalk.not_reached_pick_passanger = true;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponentInChildren<Camera> ().enabled = false;
			GameObject.Find ("Camera2").GetComponent<Camera> ().enabled = true;
			// The player body stays frozen and Camera2 stays on while the passenger walks;
			// SwitchPickCamera undoes both once
			// PickPassangerWalk.pick_passanger_collide_with_vehicle is set.
			GameObject.FindGameObjectWithTag ("Player").GetComponentInParent<Rigidbody> ().isKinematic = true;
			// Clearing the pick point here keeps this branch from firing again on the next frame,
			// before parkingSpriteDisable refills the slider a second later.
			LevelStatus.isPickPoint = false;
			passanger_picked_count++;
			CancelInvoke("decreaseHealthBar");


			GameObject.FindGameObjectWithTag ("Passanger").GetComponentInParent<Animation> ().CrossFade ("Move_Walk225");
				// The pick and arrow counters stop at their last index, while objectiveDone
				// advances by one every time.
				if (myObjectives.pickObjectiveDone < myObjectives.pickPointArray.Length-1) {
					myObjectives.pickObjectiveDone++;
				}
			if (myObjectives.arrowDirectionDone < myObjectives.arrowDirection.Length - 1) {
				myObjectives.arrowDirectionDone = myObjectives.arrowDirectionDone + 1;
			}

				myObjectives.objectiveDone += 1;
				StartCoroutine ("parkingSpriteDisable");
				
			}



		// Drop completion mirrors the pickup branch, with the same countdown and camera swap, but
		// for a drop point whose current objective is "Drop".
		if (PlayerPrefs.GetInt ("LevelID") == levelno && timeSlider.value == 0 && LevelStatus.isDropPoint && myObjectives.objectiveSeq[myObjectives.objectiveDone].Equals("Drop")) {
				Debug.Log ("I am in drop now BYLEE");
				DropPassangerWalk.not_reached_drop_passanger = true;
				GameObject.FindGameObjectWithTag ("MainCamera").GetComponentInChildren<Camera> ().enabled = false;
				GameObject.Find ("Camera2").GetComponent<Camera> ().enabled = true;
				GameObject.FindGameObjectWithTag ("Player").GetComponentInParent<Rigidbody> ().isKinematic = true;
				GameObject.FindGameObjectWithTag ("Passanger").GetComponentInParent<Animation> ().CrossFade ("Move_Walk225");
				LevelStatus.isDropPoint = false;
				passanger_droped_count++;
				CancelInvoke ("decreaseHealthBar");


				// Moves the drop passenger to the chosen vehicle's spawn target. The row is chosen
				// by passanger_picked_count, already raised by the matching pickup, so these
				// indexes repeat SwitchPickCamera's table; level 4 with vehicle 2 after the first
				// pickup moves drop_passangers[4] to drop_spawn_target[1].
				if (levelno == 1 && passanger_picked_count == 1) {
					drop_passangers [0].transform.position = drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") - 1].transform.position;

				}
				if (levelno == 2 && passanger_picked_count == 1) {
					
					drop_passangers [2].transform.position = drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") - 1].transform.position;

				}
				if (levelno == 3 && passanger_picked_count == 1) {
					drop_passangers [1].transform.position = drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") - 1].transform.position;
				}
				if (levelno == 4) {
					if (passanger_picked_count == 1) {
						
						drop_passangers [4].transform.position = drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") - 1].transform.position ;
					}
					if (passanger_picked_count == 2) {
						
						drop_passangers [5].transform.position =drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") - 1].transform.position;
					}
				}
				if (levelno == 5) {
					if (passanger_picked_count == 1) {
						
						drop_passangers [6].transform.position = drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") - 1].transform.position;
					}
					if (passanger_picked_count == 2) {
						
						drop_passangers [12].transform.position = drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") - 1].transform.position;
					}
				}
				if (levelno == 6) {
					if (passanger_picked_count == 1) {
						
						drop_passangers [9].transform.position = drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") - 1].transform.position;
					}
					if (passanger_picked_count == 2) {
						
						drop_passangers [11].transform.position = drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") - 1].transform.position;
					}
				}
				if (levelno == 7) {
					if (passanger_picked_count == 1) {
						
						drop_passangers [10].transform.position = drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") - 1].transform.position;
					}
					if (passanger_picked_count == 2) {
						
						drop_passangers [9].transform.position = drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") - 1].transform.position;
					}
				}
				if (levelno == 8) {
					if (passanger_picked_count == 1) {
						
						drop_passangers [4].transform.position = drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") - 1].transform.position;
					}
					if (passanger_picked_count == 2) {
						
						drop_passangers [1].transform.position = drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") - 1].transform.position;
					}
				}
				if (levelno == 9) {
					if (passanger_picked_count == 1) {
						
						drop_passangers [0].transform.position = drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") - 1].transform.position;
					}
					if (passanger_picked_count == 2) {
						
						drop_passangers [5].transform.position = drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") - 1].transform.position;
					}
				}
				if (levelno == 10) {
					if (passanger_picked_count == 1) {
						
						drop_passangers [11].transform.position = drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") -1].transform.position;
					}
					if (passanger_picked_count == 2) {
						
						drop_passangers [5].transform.position = drop_spawn_target[PlayerPrefs.GetInt ("OffroadVehicleID") - 1].transform.position;
					}
				}

				// The same capped advances as the pickup branch, applied to the drop counters.
				if (myObjectives.dropObjectiveDone < myObjectives.dropPointArray.Length-1) {
					myObjectives.dropObjectiveDone++;
				}
				if (myObjectives.arrowDirectionDone < myObjectives.arrowDirection.Length - 1) {
					myObjectives.arrowDirectionDone = myObjectives.arrowDirectionDone + 1;
				}

				myObjectives.objectiveDone += 1;
				StartCoroutine ("parkingSpriteDisable");
			}
		}

	}
