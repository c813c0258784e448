using UnityEngine;

/// <summary>
/// Follows the target (the player car) in position and heading, smoothed each frame.
/// </summary>
public class AutoCam : MonoBehaviour
{
	public Transform target;
	public float moveSpeed = 3f;
	public float turnSpeed = 1f;

	void Update()
	{
		transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * moveSpeed);
		transform.rotation = Quaternion.Lerp(transform.rotation, heading, Time.deltaTime * turnSpeed);
	}

	public void moveInstant()
	{
		transform.position = target.position;
		transform.rotation = heading;
	}

	private Quaternion heading
	{
		get { return Quaternion.Euler(0, target.eulerAngles.y, 0); }
	}
}
