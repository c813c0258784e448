using UnityEngine;

public class CarSelfRighting : MonoBehaviour {
	private float lastOkTime;
	[SerializeField] private float waitTime = 3f;
	[SerializeField] private float velocityThreshold = 1f;

	private void Update()
	{
		// if the car is not oriented the right way up and has low velocity
		// then start the counter
		if (transform.up.y > 0 || GetComponent<Rigidbody>().velocity.magnitude > velocityThreshold) {
			lastOkTime = Time.time;
		}

		// check the counter, if it has expired
		// then flip the car
		if (Time.time > lastOkTime + waitTime) {
			RightCar ();
		}
	}
	
	private void RightCar()
	{
		transform.position += Vector3.up;
		// Keeps the heading but clears pitch and roll, and lifts the car by one unit so it doesn't
		// spawn into the ground.
		transform.rotation = Quaternion.LookRotation(transform.forward);
	}
}
