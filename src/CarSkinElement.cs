/*
 * Finds the wheels, light groups and center-of-mass marker under a car skin by fixed child paths
 * during Awake and exposes them through read-only properties. Other components read them after
 * Awake, for example to bind the wheels to axles.
 */
using UnityEngine;

public class CarSkinElement : MonoBehaviour
{
	/// <summary>
	/// Slots follow the child names: 0 WheelFL, 1 WheelFR, 2 WheelBL, 3 WheelBR, 4 WheelML, 5
	/// WheelMR.
	/// </summary>
	private Wheel[] wheels = new Wheel[6];
	
	public Wheel[] getWheels 
	{
		get { return wheels; }
	}
	
	
	
	
	private GameObject _brakeLights;
	
	public GameObject brakeLights
	{
		get { return _brakeLights; }
	}
	
	private GameObject _reverseLights;
	
	public GameObject reverseLights
	{
		get { return _reverseLights; }
	}
	
	private Transform _centerOfMass;
	
	public Transform centerOfMass 
	{
		get { return _centerOfMass; }
	}
	
	void Awake()
	{
		// The four required wheel children must exist, because a null result from Find makes
		// GetComponent throw.
		wheels[0] = transform.Find("Wheels/WheelFL").GetComponent<Wheel>();
		wheels[1] = transform.Find("Wheels/WheelFR").GetComponent<Wheel>();
		
		wheels[2] = transform.Find("Wheels/WheelBL").GetComponent<Wheel>();
		wheels[3] = transform.Find("Wheels/WheelBR").GetComponent<Wheel>();

		// Middle wheels are optional; a skin without them leaves slots 4 and 5 null, and PlayerCar
		// checks for that.
		wheels[4] = transform.Find("Wheels/WheelML")!=null?transform.Find("Wheels/WheelML").GetComponent<Wheel>():null;
		wheels[5] = transform.Find("Wheels/WheelMR")!=null?transform.Find("Wheels/WheelMR").GetComponent<Wheel>():null;
		
		// A missing light group throws here, while a missing COG only leaves centerOfMass null.
		_brakeLights = transform.Find("BrakeLights").gameObject;
		
		_reverseLights = transform.Find("ReverseLights").gameObject;
		
		_centerOfMass = transform.Find("COG");
	}
}
