/*
 * Tests for the garage, the orbiting camera, car self-righting, the shadow and track scroll, and
 * the camera manager. Each test builds components under an inactive root, sets their fields,
 * activates the root so they wake together, then steps Engine frames of 0.25 s unless told
 * otherwise before asserting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests : SceneTest
{
	[Fact]
	public void GarageShowsTheSavedCarAndPaintsIt()
	{
		// Saved car index 1 is set before activation, so on waking the garage shows skin 1 and
		// hides skin 0.
		DataManager.Instance.currentCar = 1;
		GameObject scene = Root();
		CarSkinContainer garage = Add(scene, "Garage", typeof(CarSkinContainer)).GetComponent<CarSkinContainer>();
		garage.cars = new[] { ParkingScene.Skin(garage.gameObject), ParkingScene.Skin(garage.gameObject) };
		CarSkinMaterial paint = Add(scene, "Paint", typeof(CarSkinMaterial)).GetComponent<CarSkinMaterial>();
		Material[] materials = { new Material(), new Material(), new Material() };
		// Both bodies share one three-material array, so each renderer's material can be checked
		// against a single index.
		paint.objects = Enumerable.Range(0, 2).Select(i => new CarSkinMaterial.GameObjectMaterial { gameObject = Add(scene, "Body", typeof(Renderer)), materials = materials }).ToArray();
		paint.spotLight = Add(scene, "SpotLight");
		scene.SetActive(true);
		Assert.Same(garage.cars[1], garage.currentSkin);
		Assert.Equal(new[] { false, true }, garage.cars.Select(c => c.gameObject.activeSelf));

		// The spotlight is expected on after index 2 and off after index 1.
		paint.setMaterial(2);
		Assert.All(paint.objects, o => Assert.Same(materials[2], o.gameObject.GetComponent<Renderer>().material));
		Assert.True(paint.spotLight.activeSelf);
		paint.setMaterial(1);
		Assert.All(paint.objects, o => Assert.Same(materials[1], o.gameObject.GetComponent<Renderer>().material));
		Assert.False(paint.spotLight.activeSelf);
	}

	[Fact]
	public void RotateCameraOrbitsWithinItsHeightLimits()
	{
		GameObject scene = Root();
		RotateCamera pivot = Add(scene, "Pivot", typeof(RotateCamera)).GetComponent<RotateCamera>();
		pivot.cam = Add(pivot.gameObject, "Camera").transform;
		// The camera starts 2 up and 5 behind the pivot, and its height is held between 1 and 4.
		pivot.cam.localPosition = new Vector3(0, 2, -5);
		pivot.camYLimit = new Vector2(1, 4);
		scene.SetActive(true);
		Engine.RunFrame(0.25f);

		// Yaw 90 turns local (0,4,-5) into world x = -5. The camera sits at (-5,4,0) looking at
		// the pivot: direction (5,-4,0), length √41, so forward.x = 5/√41. The -5 lifts the height
		// past 4, so it clamps at 4.
		pivot.move(90, -5);
		Assert.Equal(90, pivot.transform.eulerAngles.y, 3);
		Assert.Equal(4, pivot.cam.localPosition.y, 3);
		Assert.Equal(-5, pivot.cam.position.x, 3);
		Assert.Equal(5 / Mathf.Sqrt(41), pivot.cam.forward.x, 3);
		// A +10 push drops the height past the lower limit, so it clamps at 1.
		pivot.move(0, 10);
		Assert.Equal(1, pivot.cam.localPosition.y, 3);
	}
}

public class CarHelperTests : SceneTest
{
	[Fact]
	public void SelfRightingTurnsOnlyASlowUpsideDownCarAfterThreeSeconds()
	{
		GameObject scene = Root();
		// Both cars sit upside down (roll 180) at yaw 30; only the fast one moves, at speed 2.
		GameObject slow = Add(scene, "Slow", typeof(Rigidbody), typeof(CarSelfRighting));
		GameObject fast = Add(scene, "Fast", typeof(Rigidbody), typeof(CarSelfRighting));
		fast.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 2);
		foreach(GameObject car in new[] { slow, fast })
			car.transform.eulerAngles = new Vector3(0, 30, 180);
		scene.SetActive(true);
		// Six half-second frames make 3 s, and the slow car is still upside down. The seventh
		// frame, at 3.5 s, rights it.
		Frames(6, 0.5f);
		Assert.True(slow.transform.up.y < 0);
		Engine.RunFrame(0.5f);
		// Righting keeps the yaw of 30 and lifts the car to height 1. The moving car is never
		// turned.
		Assert.Equal(1, slow.transform.up.y, 3);
		Assert.Equal(30, slow.transform.eulerAngles.y, 3);
		Assert.Equal(1, slow.transform.position.y, 3);
		Assert.True(fast.transform.up.y < 0);
	}

	[Fact]
	public void ShadowKeepsOnlyTheYawAndTracksScrollAgainstForwardSpeed()
	{
		GameObject scene = Root();
		GameObject car = Add(scene, "Car", typeof(Rigidbody));
		// Pitch 10 and roll 20 are set so the shadow has tilt to drop. The car moves at speed 4
		// along its own forward.
		car.transform.eulerAngles = new Vector3(10, 90, 20);
		GameObject shadow = Add(car, "Shadow", typeof(CarShadow));
		car.GetComponent<Rigidbody>().velocity = car.transform.forward * 4;
		TrackRotation track = Add(car, "Track", typeof(Renderer), typeof(TrackRotation)).GetComponent<TrackRotation>();
		track.playerCar = car.GetComponent<Rigidbody>();
		scene.SetActive(true);
		Engine.RunFrame(0.5f);

		Vector3 euler = shadow.transform.eulerAngles;
		// Rounding to three places and taking mod 360 maps near-360 results such as 359.9995 to 0.
		// The expected 0, 90, 0 means only the yaw survives.
		Assert.Equal(new[] { 0f, 90f, 0f }, new[] { euler.x, euler.y, euler.z }.Select(a => (float)System.Math.Round(a, 3) % 360));
		// One 0.5 s frame at forward speed 4 gives an offset of -0.1; the minus sign shows the
		// scroll runs against forward motion.
		Assert.Equal(-0.1f, track.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, 4);
	}
}

public class CameraManagerTests : SceneTest
{
	[Fact]
	public void FirstTypeSnapsThenSwitchesBlendOverOneSecond()
	{
		GameObject scene = Root();
		CameraManager cameras = Add(scene, "Cameras", typeof(CameraManager)).GetComponent<CameraManager>();
		// The free camera is at x = 10 and the lock camera at the origin, so the blend midpoint is
		// x = 5.
		cameras.freeCamera = Add(scene, "Free", typeof(Camera)).transform;
		cameras.freeCamera.position = new Vector3(10, 0, 0);
		cameras.lockCamera = Add(scene, "Lock", typeof(Camera)).transform;
		cameras.animCamera = Add(scene, "Anim").transform;
		scene.SetActive(true);

		cameras.currentCamera = cameras.lockCamera.GetComponent<Camera>();
		// The first type assignment snaps straight to the lock camera with no blend.
		cameras.type = CameraManager.GameCameraType.locked;
		Assert.Equal(new[] { false, true, false }, new[] { cameras.freeCamera, cameras.lockCamera, cameras.animCamera }.Select(c => c.gameObject.activeSelf));

		cameras.currentCamera = cameras.freeCamera.GetComponent<Camera>();
		// A later switch turns off both real cameras and shows the blending camera in their place.
		cameras.type = CameraManager.GameCameraType.free;
		Assert.Equal(new[] { false, false, true }, new[] { cameras.freeCamera, cameras.lockCamera, cameras.animCamera }.Select(c => c.gameObject.activeSelf));
		// After two frames (0.5 s) the blending camera is at x = 5, halfway from 0 to 10.
		Frames(2);
		Assert.Equal(5, cameras.animCamera.position.x, 3);
		Assert.True(cameras.isAnimating);
		// Two more frames make 1 s; the blend ends and only the free camera stays on.
		Frames(2);
		Assert.False(cameras.isAnimating);
		Assert.Equal(new[] { true, false, false }, new[] { cameras.freeCamera, cameras.lockCamera, cameras.animCamera }.Select(c => c.gameObject.activeSelf));
	}
}
