/*
 * Pulses the local scale around scale by the sine of an accumulated counter, multiplied by
 * transisitionState.
 */
using UnityEngine;

public class loopScale : MonoBehaviour
{
	public float speed;
	public float count = 0f;
	public Vector3 scale;
	public float transisitionState=1f;

	private Transform thisTransform;
	// Use this for initialization
	void Start ()
	{
		thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		count += speed * Time.deltaTime;
		float magnitude = Mathf.Sin (count);
		Vector3 direction = (scale + new Vector3 (magnitude, magnitude, magnitude))*transisitionState;

		// MoveTowards caps the change at 10 units per second. For example, scale (1,1,1) at sine 1
		// targets (2,2,2), and the scale approaches it gradually.
		thisTransform.localScale = Vector3.MoveTowards (thisTransform.localScale,direction, Time.deltaTime*10f);
	}
}
