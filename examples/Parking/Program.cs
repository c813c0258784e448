using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part for one level: builds it as a scene load would, then runs frames while
/// it drives the car (there is no physics: it moves the car's transform) past the checkpoint and
/// into the parking spot, printing what the game shows as it changes.
/// </summary>
public static class ParkingScene
{
	public static void Main()
	{
		GameHud hud = Build();
		Transform car = hud.playerCar.transform;
		string shown = null;
		for(int frame = 0; hud.currentState != GameHud.ParkingState.Win && frame < 100; frame++)
		{
			if(frame > 0 && car.position.z < 40)
				car.position += Vector3.forward;
			Engine.RunFrame(0.25f);
			string now = string.Format("spot {0}, checkpoint message {1}, countdown '{2}', state {3}",
				hud.currentLevel.currentSpot.name, hud.checkPointMessage.activeSelf ? "shown" : "hidden", hud.parkingLabel.text, hud.currentState);
			if(now != shown)
				Console.WriteLine("{0,5:F2}s, car at z {1}: {2}", Time.time, car.position.z, shown = now);
		}
	}

	/// <summary>A new object under parent, its scripts waking when the scene is activated.</summary>
	public static GameObject Add(GameObject parent, string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		foreach(Type type in components)
			go.AddComponent(type);
		return go;
	}

	/// <summary>A spot with its focus and disabled marks, at z along the road.</summary>
	public static ParkingSpot Spot(GameObject level, ParkingSpot.ParkingSpotType type, float z)
	{
		ParkingSpot spot = Add(level, type.ToString(), typeof(ParkingSpot), typeof(AlphaCollector), typeof(Renderer)).GetComponent<ParkingSpot>();
		spot.type = type;
		spot.transform.position = new Vector3(0, 0, z);
		spot.focusGameObject = Add(spot.gameObject, "Focus");
		spot.disabledGameObject = Add(spot.gameObject, "Disabled");
		return spot;
	}

	/// <summary>A car skin with four wheels (six with middleWheels), hidden until PlayerCar picks it.</summary>
	public static CarSkinElement Skin(GameObject car, bool middleWheels = false)
	{
		GameObject skin = Add(car, "Skin", typeof(CarSkinElement));
		skin.SetActive(false);
		GameObject wheels = Add(skin, "Wheels");
		foreach(string wheel in middleWheels ? new[] { "FL", "FR", "BL", "BR", "ML", "MR" } : new[] { "FL", "FR", "BL", "BR" })
			Add(wheels, "Wheel" + wheel, typeof(Wheel), typeof(WheelCollider));
		Add(skin, "BrakeLights");
		Add(skin, "ReverseLights");
		Add(skin, "COG");
		return skin.GetComponent<CarSkinElement>();
	}

	/// <summary>One level: a checkpoint at z 20, then a parking spot at z 40; the car starts at 0.</summary>
	public static GameHud Build()
	{
		GameObject scene = new GameObject("Scene");
		scene.SetActive(false);

		LevelClass level = Add(scene, "Level", typeof(LevelClass)).GetComponent<LevelClass>();
		level.mapObject = Add(scene, "Map");
		level.startPoint = Add(level.gameObject, "Start");
		level.parkingSpotArray = new[] { Spot(level.gameObject, ParkingSpot.ParkingSpotType.CheckPoint, 20), Spot(level.gameObject, ParkingSpot.ParkingSpotType.ParkingPlace, 40) };
		LevelContainer levels = Add(scene, "Levels", typeof(LevelContainer)).GetComponent<LevelContainer>();
		levels.mapObjects = new[] { level.mapObject };
		levels.levelArray = new[] { level };

		GameObject car = Add(scene, "PlayerCar", typeof(PlayerCar), typeof(Axles), typeof(CarDynamics), typeof(CarCollider));
		car.GetComponent<Axles>().otherAxles = new[] { new Axle() };
		car.GetComponent<PlayerCar>().cars = new[] { Skin(car) };

		CameraManager cameras = Add(scene, "Cameras", typeof(CameraManager)).GetComponent<CameraManager>();
		cameras.autoCam = Add(cameras.gameObject, "AutoCam", typeof(AutoCam)).GetComponent<AutoCam>();
		cameras.autoCam.target = car.transform;

		GameHud hud = Add(scene, "GameHud", typeof(GameHud)).GetComponent<GameHud>();
		hud.winPanel = Add(hud.gameObject, "WinPanel");
		hud.failPanel = Add(hud.gameObject, "FailPanel");
		hud.failReasons = new[] { Add(hud.failPanel, "Crash"), Add(hud.failPanel, "Time"), Add(hud.failPanel, "Police"), Add(hud.failPanel, "Package") };
		hud.checkPointMessage = Add(hud.gameObject, "CheckPointMessage");
		hud.parkSpotMessage = Add(hud.gameObject, "ParkSpotMessage");
		hud.parkingIndicator = Add(hud.gameObject, "ParkingIndicator", typeof(UISprite)).GetComponent<UISprite>();
		hud.parkingLabel = Add(hud.gameObject, "ParkingLabel", typeof(UILabel)).GetComponent<UILabel>();
		foreach(GameObject panel in new[] { hud.winPanel, hud.failPanel, hud.checkPointMessage, hud.parkSpotMessage })
			panel.SetActive(false);

		scene.SetActive(true);
		return hud;
	}
}
