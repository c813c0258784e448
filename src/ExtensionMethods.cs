using UnityEngine;
using System;
using System.Linq;

public static class ExtensionMethods
{
	/// <summary>
	/// Plays the object's tweeners of tweenGroup (-1: all) after delay, activating it first when
	/// playing forward. onFinished runs once all have finished, at once when there are none.
	/// </summary>
	public static void playTween(this GameObject gameObject, bool forward, Action<GameObject> onFinished = null, bool includeChildren = true, int tweenGroup = -1, float delay = 0f)
	{
		if(forward)
			gameObject.SetActive(true);

		UITweener[] tweens = (includeChildren ? gameObject.GetComponentsInChildren<UITweener>() : gameObject.GetComponents<UITweener>())
			.Where(tween => tweenGroup == -1 || tween.tweenGroup == tweenGroup).ToArray();

		int running = tweens.Length;
		if(running == 0 && onFinished != null)
			onFinished(gameObject);

		foreach(UITweener tween in tweens)
		{
			tween.onFinished = () => {
				if(--running == 0 && onFinished != null)
					onFinished(gameObject);
			};
			tween.delay = delay;
			tween.Play(forward);
		}
	}

	/// <summary>
	/// Activates the object with its own tweeners already at their shown end; its children's
	/// tweeners stay where they are, ready to play.
	/// </summary>
	public static void setVisible(this GameObject gameObject)
	{
		gameObject.SetActive(true);
		foreach(UITweener tween in gameObject.GetComponents<UITweener>())
		{
			tween.tweenFactor = 1f;
			tween.enabled = false;
		}
	}

	public static void shiftEulerY(this Transform transform, float delta)
	{
		Vector3 euler = transform.eulerAngles;
		transform.eulerAngles = new Vector3(euler.x, euler.y + delta, euler.z);
	}

	public static void shiftPositionY(this Transform transform, float delta)
	{
		Vector3 position = transform.position;
		transform.position = new Vector3(position.x, position.y + delta, position.z);
	}
}
