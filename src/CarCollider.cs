/*
 * Reports a hit on the player car body to GameHud, but only in the Game state. Only the first
 * contact is checked. Hits by a wheel collider, against a trigger or against a FrailPackage are
 * ignored, as are impacts whose relative speed is 2 or less.
 */
using UnityEngine;

public class CarCollider : MonoBehaviour
{
	
	private const float MIN_VELOCITY_VALUE = 2;
	void Start ()
	{
	
	}

	void OnCollisionEnter(Collision collision)
	{
		if(enabled && GameHud.Instance.currentState == GameHud.ParkingState.Game)
		{

			float velocity = collision.relativeVelocity.magnitude;
			if(collision.contacts.Length > 0)
			{
				ContactPoint contact = collision.contacts[0];

				if(!(contact.thisCollider is WheelCollider) && !contact.otherCollider.isTrigger && contact.otherCollider.gameObject.GetComponent<FrailPackage>() == null)
				{
					if(velocity > MIN_VELOCITY_VALUE)
						GameHud.Instance.onPlayerCollision();
				}
			}
		}

	}}
