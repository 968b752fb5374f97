using UnityEngine;

/// <summary>
/// A passenger to be dropped. It is revealed standing at its destination. When the drop's hold has
/// run down, GameplayController2 moves it beside the car and sets not_reached_drop_passanger; it
/// then walks back to its destination, hides, and sets passanger_dropped.
/// </summary>
public class DropPassangerWalk : MonoBehaviour {

	public static bool not_reached_drop_passanger = false;
	public static bool passanger_dropped = false;
	public float speed = 2f;
	Vector3 destination;

	void OnEnable () {
		destination = transform.position;
	}

	void Update () {
		if (not_reached_drop_passanger) {
			transform.position = Vector3.MoveTowards (transform.position, destination, speed * Time.deltaTime);
			if (Vector3.Distance (transform.position, destination) < 1f) {
				gameObject.SetActive (false);
				passanger_dropped = true;
			}
		}
	}
}
