/*
 * Play a built parking level through its states with a fresh scene per test. The hud comes from
 * ParkingScene.Build. Place teleports the car and runs one 0.25 s frame, so each pose is judged
 * within that frame. Collisions are sent straight to OnCollisionEnter, with relative speed given
 * along x.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	/// <summary>
	/// Built in the constructor after the base constructor has reset the engine, so each test gets
	/// its own scene and clock.
	/// </summary>
	private readonly GameHud hud;

	public LevelTests()
	{
		hud = ParkingScene.Build();
	}

	private Transform car
	{
		get { return hud.playerCar.transform; }
	}

	private void Place(float x, float z, float yaw = 0)
	{
		car.position = new Vector3(x, 0, z);
		car.eulerAngles = new Vector3(0, yaw, 0);
		Engine.RunFrame(0.25f);
	}

	[Fact]
	public void LevelIsWonByCheckpointThenParkingHeldFiveSeconds()
	{
		// The car is moved before the first frame; after that frame it is back at the origin and
		// play has begun.
		car.position = new Vector3(3, 0, 5);
		Engine.RunFrame(0.25f);
		LevelClass level = hud.currentLevel;
		Assert.True(level.gameObject.activeSelf && level.mapObject.activeSelf);
		Assert.Equal(new[] { true, false }, level.parkingSpotArray.Select(s => s.focusGameObject.activeSelf));
		Assert.Equal(0f, car.position.magnitude);
		Assert.Equal(GameHud.ParkingState.Game, hud.currentState);

		// The checkpoint lies between z 13.9 and 14.1. Passing it moves to spot 1, shows the
		// checkpoint message and hides spot 0.
		Place(0, 13.9f);
		Assert.Equal(0, level.currentSpotIndex);
		Place(0, 14.1f);
		Assert.Same(level.parkingSpotArray[1], level.currentSpot);
		Assert.True(hud.checkPointMessage.activeSelf && level.currentSpot.focusGameObject.activeSelf);
		Assert.False(level.parkingSpotArray[0].gameObject.activeSelf);

		// A sideways offset of 2.3 or a yaw of 9 each counts as not parked, so no countdown label
		// appears.
		Place(2.3f, 40);
		Assert.Equal("", hud.parkingLabel.text);
		Place(0, 40, 9);
		Assert.Equal("", hud.parkingLabel.text);
		// Offset 1.3 with yaw 4 is close enough to fill the indicator fully.
		Place(1.3f, 40, 4);
		Assert.Equal(1f, hud.parkingIndicator.fillAmount);
		Frames(7);
		Assert.Equal("4", hud.parkingLabel.text);
		// Backing off by 3 clears the label and drops the fill to 1 - 1.6/6.
		Place(0, 37);
		Assert.Equal("", hud.parkingLabel.text);
		Assert.Equal(1 - 1.6f / 6, hud.parkingIndicator.fillAmount, 3);

		// The Place frame plus 18 frames is 4.75 s, still Game; the next frame reaches 5 s and
		// wins.
		Place(0, 40);
		Frames(18);
		Assert.Equal(GameHud.ParkingState.Game, hud.currentState);
		Engine.RunFrame(0.25f);
		Assert.Equal(GameHud.ParkingState.Win, hud.currentState);
		Assert.True(hud.winPanel.activeSelf);
	}

	[Fact]
	public void HardHitOnTheBodyFailsOnlyDuringPlay()
	{
		// The body collider is added; the wheel collider comes from the car's children.
		Collider body = hud.playerCar.gameObject.AddComponent<Collider>();
		Collider wall = Add(null, "Wall", typeof(Collider)).GetComponent<Collider>();
		Collider trigger = Add(null, "Trigger", typeof(Collider)).GetComponent<Collider>();
		trigger.isTrigger = true;
		Collider package = Add(null, "Package", typeof(Collider), typeof(FrailPackage)).GetComponent<Collider>();
		Collider wheel = hud.playerCar.GetComponentsInChildren<WheelCollider>()[0];
		// Before the first frame the level is still in Intro, so even a hard hit is ignored.
		hud.playerCar.gameObject.SendMessage("OnCollisionEnter", Hit(3, body, wall));
		Assert.Equal(GameHud.ParkingState.Intro, hud.currentState);

		Engine.RunFrame(0.25f);
		// Hits by a wheel, on a trigger, on a package, or at speed 2 all leave play running. Speed
		// 2.1 fails, so the limit lies between those two.
		foreach(Collision hit in new[] { Hit(3, wheel, wall), Hit(3, body, trigger), Hit(3, body, package), Hit(2, body, wall) })
			hud.playerCar.gameObject.SendMessage("OnCollisionEnter", hit);
		Assert.Equal(GameHud.ParkingState.Game, hud.currentState);
		hud.playerCar.gameObject.SendMessage("OnCollisionEnter", Hit(2.1f, body, wall));
		Assert.Equal(GameHud.ParkingState.Fail, hud.currentState);
		// A body crash shows fail reason 0 only.
		Assert.Equal(new[] { true, false, false, false }, hud.failReasons.Select(r => r.activeSelf));
		Assert.True(hud.failPanel.activeSelf);

		// Once won, a hard hit no longer changes the state.
		hud.winGame();
		hud.playerCar.gameObject.SendMessage("OnCollisionEnter", Hit(3, body, wall));
		Assert.Equal(GameHud.ParkingState.Win, hud.currentState);
	}

	[Fact]
	public void FragilePackageBrokenByAnythingButTheCarOrAPackageFailsWithReason3()
	{
		Engine.RunFrame(0.25f);
		GameObject package = Add(null, "Package", typeof(Collider), typeof(FrailPackage));
		Collider mine = package.GetComponent<Collider>();
		Collider other = Add(null, "Other", typeof(Collider), typeof(FrailPackage)).GetComponent<Collider>();
		package.SendMessage("OnCollisionEnter", Hit(1, mine, hud.playerCar.GetComponentsInChildren<WheelCollider>()[0]));
		package.SendMessage("OnCollisionEnter", Hit(1, mine, other));
		// Touching the player's wheel or another package does not break the package.
		Assert.Equal(GameHud.ParkingState.Game, hud.currentState);

		package.SendMessage("OnCollisionEnter", Hit(1, mine, Add(null, "Wall", typeof(Collider)).GetComponent<Collider>()));
		// Any other collider breaks it and shows fail reason 3 only.
		Assert.Equal(GameHud.ParkingState.Fail, hud.currentState);
		Assert.Equal(new[] { false, false, false, true }, hud.failReasons.Select(r => r.activeSelf));
	}
}

public class PlayerCarTests : SceneTest
{
	[Fact]
	public void PlayerCarWiresTheSavedSkinToTheAxles()
	{
		GameObject scene = Root();
		Add(scene, "GameHud", typeof(GameHud));
		GameObject car = Add(scene, "Car", typeof(PlayerCar), typeof(Axles), typeof(CarDynamics));
		Axles axles = car.GetComponent<Axles>();
		Axle spare = new Axle();
		axles.otherAxles = new[] { spare };
		PlayerCar player = car.GetComponent<PlayerCar>();
		// The second skin is built with the extra flag; it keeps the preset spare axle, while the
		// first skin uses only its first four wheels and empties the other axles.
		player.cars = new[] { ParkingScene.Skin(car), ParkingScene.Skin(car, true) };
		DataManager.Instance.currentCar = 1;
		scene.SetActive(true);

		Assert.Same(player, GameHud.Instance.playerCar);
		Assert.Equal(new[] { false, true }, player.cars.Select(c => c.gameObject.activeSelf));
		Assert.Equal(player.cars[1].getWheels, axles.allWheels);
		Assert.Same(spare, axles.otherAxles[0]);
		Assert.Same(player.cars[1].centerOfMass, car.GetComponent<CarDynamics>().centerOfMass);

		// Toggling the car re-applies the skin saved at that moment.
		car.SetActive(false);
		DataManager.Instance.currentCar = 0;
		car.SetActive(true);
		Assert.Equal(player.cars[0].getWheels.Take(4), axles.allWheels);
		Assert.Empty(axles.otherAxles);
		Assert.Same(player.cars[0].centerOfMass, car.GetComponent<CarDynamics>().centerOfMass);
	}
}
