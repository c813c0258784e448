// Stand-in for the NGUI interface plug-in: the widgets, camera and tweener members the game uses.
// Nothing is drawn; a tween only takes its time.
using System;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;

		public void Set(Transform target, float relative, float absolute)
		{
			this.target = target;
			this.relative = relative;
			this.absolute = (int)Math.Floor(absolute + 0.5f);
		}
	}
}

public class UISprite : UIRect
{
	public string spriteName;
	public float fillAmount = 1f;
}

public class UILabel : UIRect
{
	public string text;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
}

/// <summary>The host sets hoveredObject; disabling the camera stops touch input.</summary>
public class UICamera : MonoBehaviour
{
	public static GameObject hoveredObject;
}

public static class NGUITools
{
	public static Camera FindCameraForLayer(int layer)
	{
		return Array.Find(UnityEngine.Object.FindObjectsOfType<Camera>(), c => (c.cullingMask & (1 << layer)) != 0);
	}
}

/// <summary>Moves tweenFactor towards 1 (forward) or 0 over duration, after delay, then calls onFinished.</summary>
public class UITweener : MonoBehaviour
{
	public int tweenGroup;
	public float delay, duration = 1f;
	public float tweenFactor;
	public Action onFinished;
	private bool forward, playing;
	private float startTime;

	public void Play(bool forward)
	{
		this.forward = forward;
		playing = enabled = true;
		startTime = Time.time + delay;
	}

	void Update()
	{
		if(!playing || Time.time < startTime)
			return;
		tweenFactor = Mathf.Clamp01(tweenFactor + (forward ? 1 : -1) * Time.deltaTime / duration);
		if(tweenFactor == (forward ? 1 : 0))
		{
			playing = false;
			if(onFinished != null)
				onFinished();
		}
	}
}
