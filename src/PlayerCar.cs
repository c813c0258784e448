/*
 * Registers itself with GameHud in Awake. Each time it is enabled, it shows the skin chosen in
 * DataManager and rewires the axles and center of mass to that skin. The front and rear axles take
 * wheel slots 0 to 3; a third axle is kept only when the skin has both middle wheels.
 */
using UnityEngine;

public class PlayerCar : MonoBehaviour
{
	public CarSkinElement[] cars;
	
	private Axles axles;
	private CarDynamics carDynamics;
	
	/// <summary>
	/// The first extra axle found on Axles is cached so it can be put back after otherAxles was set
	/// to an empty array for a skin without middle wheels.
	/// </summary>
	internal Axle otherAxle;
	internal CarSkinElement currentSkin;
	
	
	void Awake()
	{
		GameHud.Instance.playerCar = this;
	}

	void OnEnable()
	{
		currentSkin = cars[DataManager.Instance.currentCar];

		for(int i=0; i<cars.Length; i++)
		{
			cars[i].gameObject.SetActive(i == DataManager.Instance.currentCar);
		}

		// The components are fetched once and reused on later enables.
		axles = axles ?? GetComponent<Axles>();
		
		axles.frontAxle.leftWheel = currentSkin.getWheels[0];
		axles.frontAxle.rightWheel = currentSkin.getWheels[1];
		axles.rearAxle.leftWheel = currentSkin.getWheels[2];
		axles.rearAxle.rightWheel = currentSkin.getWheels[3];
		
		if(otherAxle == null)
		otherAxle = axles.otherAxles[0];
		
		// Both middle wheels are required; a skin with only one of them gets no extra axle.
		if(currentSkin.getWheels[4] != null && currentSkin.getWheels[5] != null)
		{
			axles.otherAxles = new Axle[]{ otherAxle };
			axles.otherAxles[0].leftWheel = currentSkin.getWheels[4];
			axles.otherAxles[0].rightWheel = currentSkin.getWheels[5];
		}
		else
		{
			axles.otherAxles = new Axle[]{ };
		}
		
		// SetWheels runs only after the axle arrays are final, so it sees the current wheel set.
		axles.SetWheels();


		carDynamics = carDynamics ?? GetComponent<CarDynamics>();
		
		carDynamics.centerOfMass = currentSkin.centerOfMass;
	}
}
