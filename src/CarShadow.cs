/*
 * Copies only the parent's yaw each frame and drops its pitch and roll.
 */
using UnityEngine;

public class CarShadow : MonoBehaviour
{
	void Start()
	{
		
	}

	void Update()
	{
		transform.rotation = Quaternion.Euler(0, transform.parent.rotation.eulerAngles.y, 0);
	}}
