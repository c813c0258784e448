/*
 * Breaks a package on its first hit with anything other than another package or part of a car
 * skin. In the Game state it tells GameHud to show fail panel 3. Enabling the package resets the
 * flag, so it can break again.
 */
using UnityEngine;

public class FrailPackage : MonoBehaviour
{
	private bool destroyed;
	void OnEnable ()
	{
		destroyed = false;
	}

	void OnCollisionEnter(Collision collision)
	{
		if(!destroyed)
		{
			ContactPoint contact = collision.contacts[0];
			if(contact.otherCollider.gameObject.GetComponent<FrailPackage>() == null)
			{
				if(contact.otherCollider.gameObject.GetComponentInParent<CarSkinElement>() == null)
				{
					if(GameHud.Instance.currentState == GameHud.ParkingState.Game)
						GameHud.Instance.setContinueFailPanel(3);
					
					destroyed = true;
				}
			}
		}
	}}
