/*
 * Marks a level spot as a checkpoint or a parking place and shows either its focused look or its
 * disabled look.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour
{
	public enum ParkingSpotType{CheckPoint, ParkingPlace};
	
	public ParkingSpotType type;

	public GameObject focusGameObject;
	public GameObject disabledGameObject;

	public void setFocus(bool value)
	{
		// Alpha and active state are restored because goNextSpot fades out and deactivates passed
		// spots, and initialize can focus them again.
		GetComponent<AlphaCollector>().alpha = 1f;
		gameObject.SetActive(true);
		focusGameObject.SetActive(value);
		disabledGameObject.SetActive(!value);
	}
}
