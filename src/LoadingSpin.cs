/*
 * Spins this object by rotationDirection degrees per second and starts loading the gameplay scene
 * asynchronously after two seconds.
 */
using UnityEngine;
using System.Collections;

public class LoadingSpin : MonoBehaviour {

	public Vector3 rotationDirection;
	IEnumerator Start()
	{
		yield return new WaitForSeconds(2F);
		
		Application.LoadLevelAsync ("GamePlayOffroadTaxi");
	}

	// Update is called once per frame
	void Update () {

		transform.Rotate (rotationDirection * Time.deltaTime); 
	}
}
