/*
 * Switches the game view between a free and a locked camera transform. Setting the type from
 * undefined snaps straight to the target camera. Any later change hides the old camera, places a
 * separate animation camera at its pose and records the start time. FixedUpdate then blends that
 * animation camera toward currentCamera over one second along cameraAnim. When the blend ends, it
 * activates the camera that matches currentCamera through one of the two end methods.
 */
using UnityEngine;

public class CameraManager : CustomUnitySingleton<CameraManager>
{
	public enum GameCameraType {undefined, free, locked};

	public TouchLookCam touchLookCam;
	public AutoCam autoCam;

	[Header("INGAME CAMERAS")]
	public Transform freeCamera;
	public Transform lockCamera;
	public Camera currentCamera;

	[Header("ANIM CAMERA")]
	public Transform animCamera;
	public float originalDist=21;
	/// <summary>
	/// True while FixedUpdate is blending animCamera; either end method clears it.
	/// </summary>
	internal bool isAnimating = false;
	/// <summary>
	/// Pose of the camera being left, captured when a blend starts; the blend interpolates from
	/// here.
	/// </summary>
	private Vector3 startPosition = Vector3.zero;
	private Quaternion startRotation = Quaternion.identity;
	
	/// <summary>
	/// Maps the elapsed fraction (0 to 1) to a blend amount; the default linear curve gives an even
	/// blend.
	/// </summary>
	public AnimationCurve cameraAnim = AnimationCurve.Linear(0, 0, 1, 1);

	private GameCameraType _type;

	public GameCameraType type
	{
		get { return _type; }
		set 
		{
			// Assigning the same type again does nothing, so no blend restarts.
			if(_type != value)
			{
				// The first assignment from undefined switches cameras without a blend, because
				// there is no earlier camera pose to start from.
				if(_type == GameCameraType.undefined)
				{
					switch(value)
					{
					case GameCameraType.free: cameraAnimationEnd1(); break;
					case GameCameraType.locked: cameraAnimationEnd2(); break;
					}					
				}
				else
				{
					switch(value)
					{
					case GameCameraType.free:
						isAnimating = true;
						animCamera.gameObject.SetActive(true);
						// The blend starts from the locked camera's pose because the view is
						// leaving that camera.
						animCamera.position = startPosition = lockCamera.position;
						animCamera.rotation = startRotation = lockCamera.rotation;
						lockCamera.gameObject.SetActive(false);
						
						
						startTime = Time.time;
						break;
					case GameCameraType.locked:
						isAnimating = true;
						animCamera.gameObject.SetActive(true);
						animCamera.position = startPosition = freeCamera.position;
						animCamera.rotation = startRotation = freeCamera.rotation;
						freeCamera.gameObject.SetActive(false);
						
						
						startTime = Time.time;
						break;
					}			
				}
				
				// The type is stored only after the switch, so the checks above can still see the
				// previous value.
				_type = value;
			}
		}
	}
	
	private float startTime;
	void FixedUpdate()
	{
		if(isAnimating)
		{
			// Elapsed seconds since the switch; dividing by 1 makes the blend last one second, so
			// 0.5 seconds in evaluates the curve at its midpoint.
			float time = (Time.time - startTime) / 1;
			
			// The target pose is read on every step, so a currentCamera that moves during the
			// blend is followed.
			animCamera.position = Vector3.Lerp(startPosition, currentCamera.transform.position, cameraAnim.Evaluate(time));
			animCamera.rotation = Quaternion.Lerp(startRotation, currentCamera.transform.rotation, cameraAnim.Evaluate(time));
			
			
			if(time >= 1)
			{
				isAnimating = false;
				// Which end method runs depends on currentCamera, not on the stored type.
				if(currentCamera.transform == freeCamera) cameraAnimationEnd1();
				else cameraAnimationEnd2();
			}
		}
	}

	protected override void CustomAwake()
	{      

	}
	
	/// <summary>
	/// Final state for the free view: of the three cameras, only freeCamera stays active.
	/// </summary>
	public void cameraAnimationEnd1()
	{
		isAnimating = false;
		animCamera.gameObject.SetActive(false);
		freeCamera.gameObject.SetActive(true);
		lockCamera.gameObject.SetActive(false);
	}
	/// <summary>
	/// Final state for the locked view: of the three cameras, only lockCamera stays active.
	/// </summary>
	public void cameraAnimationEnd2()
	{
		isAnimating = false;
		animCamera.gameObject.SetActive(false);
		freeCamera.gameObject.SetActive(false);
		lockCamera.gameObject.SetActive(true);
	}

	public void zoomIn()
	{
	}
	public void zoomOut()
	{
	}
}
