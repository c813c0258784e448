/*
 * Orbits a camera around this pivot. Horizontal input turns the pivot's yaw, vertical input moves
 * the camera within camYLimit, and the camera is re-aimed at the pivot after each move.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour
{
	public Transform cam;
	public Vector2 camYLimit;

	void Start ()
	{
		cam.LookAt(transform.position);
	}

	public void move(float dX, float dY)
	{
		transform.shiftEulerY(dX);
		cam.shiftPositionY(-dY);
		// camYLimit.x is the lowest and camYLimit.y the highest local height.
		cam.localPosition = new Vector3(cam.localPosition.x, Mathf.Clamp(cam.localPosition.y, camYLimit.x, camYLimit.y), cam.localPosition.z);
		cam.LookAt(transform.position);
	}}
