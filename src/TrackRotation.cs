/*
 * Scrolls this renderer's main texture sideways in proportion to the player car's forward speed;
 * driving forward moves the offset toward negative values.
 */
using UnityEngine;

public class TrackRotation : MonoBehaviour
{
	public Rigidbody playerCar;
	private float offset = 0f;
	
	void Update ()
	{
		// The offset keeps adding up without wrapping; at a forward speed of 10 it changes by -0.5
		// per second.
		offset += Time.deltaTime * playerCar.transform.InverseTransformDirection(playerCar.velocity).z * -0.05f;
		GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2(offset,0));
	}}
