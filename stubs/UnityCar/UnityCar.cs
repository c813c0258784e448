// Stand-in for the UnityCar vehicle physics plug-in: the axle and wheel wiring the game sets.
// No physics is simulated.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Wheel : MonoBehaviour { }

[Serializable]
public class Axle
{
	public Wheel leftWheel, rightWheel;
}

public class Axles : MonoBehaviour
{
	public Axle frontAxle = new Axle(), rearAxle = new Axle();
	public Axle[] otherAxles = new Axle[0];
	public Wheel[] allWheels;

	/// <summary>Gathers the wheels of every axle.</summary>
	public void SetWheels()
	{
		List<Wheel> wheels = new List<Wheel>();
		foreach(Axle axle in new[] { frontAxle, rearAxle }.Concat(otherAxles))
			wheels.AddRange(new[] { axle.leftWheel, axle.rightWheel });
		allWheels = wheels.ToArray();
	}
}

public class CarDynamics : MonoBehaviour
{
	public Transform centerOfMass;
}
