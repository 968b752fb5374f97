using UnityEngine;

/// <summary>
/// A passenger waiting at a pick spot. When the hold there has run down, GameplayController2 sets
/// not_reached_pick_passanger and the passenger walks to the car and gets in, which hands the turn
/// back to GameplayController2 through pick_passanger_collide_with_vehicle.
/// </summary>
public class PickPassangerWalk : MonoBehaviour {

	public static bool not_reached_pick_passanger = false;
	public static bool pick_passanger_collide_with_vehicle = false;
	public float speed = 2f;

	void Update () {
		if (not_reached_pick_passanger) {
			Transform vehicle = GameObject.FindGameObjectWithTag ("Player").transform;
			transform.position = Vector3.MoveTowards (transform.position, vehicle.position, speed * Time.deltaTime);
			// Close enough to touch the car: the passenger gets in.
			if (Vector3.Distance (transform.position, vehicle.position) < 1f) {
				gameObject.SetActive (false);
				not_reached_pick_passanger = false;
				pick_passanger_collide_with_vehicle = true;
			}
		}
	}
}
