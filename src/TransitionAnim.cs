/*
 * Plays a two-stage overlay animation. startTransition shows the object, tweens in the background
 * then the title, and only then runs the callback; endTransitionAnim tweens both out and, once the
 * background finishes, notifies UserInterface and deactivates the object.
 */
using UnityEngine;

public class TransitionAnim : MonoBehaviour
{

	public GameObject backGameObject;
	public GameObject titleGameObject;
	// Use this for initialization
	void Start()
	{
	
	}

	public void startTransition(System.Action callBack)
	{
		gameObject.setVisible();
		backGameObject.playTween(true, a=>{
				titleGameObject.playTween(true, b=>{
				callBack();
			});
		});
	}

	public void endTransitionAnim()
	{
		titleGameObject.playTween(false);
		backGameObject.playTween(false, a=>{
			UserInterface.Instance.endTransition();
			gameObject.SetActive(false);
		}, true, -1, 0.7f);
	}
}
