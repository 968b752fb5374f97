// Stand-in for the car-controller package (its settings asset and camera), which no registry
// serves: only the members the scripts use. It holds the steering mode and the camera's target;
// nothing drives a car or moves a camera.
using UnityEngine;

public class RCC_Settings
{
	static RCC_Settings instance;
	public static RCC_Settings Instance { get { return instance ?? (instance = new RCC_Settings ()); } }
	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}

public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar;
}
