using UnityEngine;

/// <summary>
/// Applies the saved car skin and rewires the physics axles to that skin's wheels each time the car
/// is enabled.
/// </summary>
public class PlayerCar : MonoBehaviour
{
	public CarSkinElement[] cars;
	
	private Axles axels;
	private CarDynamics carDynamics;
	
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

		axels = axels ?? GetComponent<Axles>();
		
		axels.frontAxle.leftWheel = currentSkin.getWheels[0];
		axels.frontAxle.rightWheel = currentSkin.getWheels[1];
		axels.rearAxle.leftWheel = currentSkin.getWheels[2];
		axels.rearAxle.rightWheel = currentSkin.getWheels[3];
		
		// The original extra axle is cached on the first enable so it can be reused after
		// otherAxles is replaced with an empty array.
		if(otherAxle == null)
		otherAxle = axels.otherAxles[0];
		
		// A middle axle is used only when both middle wheels exist; otherwise the car runs on four
		// wheels.
		if(currentSkin.getWheels[4] != null && currentSkin.getWheels[5] != null)
		{
			axels.otherAxles = new Axle[]{ otherAxle };
			axels.otherAxles[0].leftWheel = currentSkin.getWheels[4];
			axels.otherAxles[0].rightWheel = currentSkin.getWheels[5];
		}
		else
		{
			axels.otherAxles = new Axle[]{ };
		}
		
		axels.SetWheels();


		carDynamics = carDynamics ?? GetComponent<CarDynamics>();
		
		carDynamics.centerOfMass = currentSkin.centerOfMass;
	}
}
