/*
 * Runs a scene change behind a loading overlay that survives the load. loadScene tweens in the
 * background, then the title and loading label, then starts LoadScene, while dotsAnim cycles the
 * label text. LoadScene waits for the async load, stops the dots, tweens everything out, destroys
 * the overlay and then tells TransitionManager the transition has ended.
 */
using UnityEngine;

using System.Collections;

public class Transition : MonoBehaviour
{
	public GameObject backGameObject;
	public GameObject titleGameObject;
	public GameObject loadGameObject;
	private string _sceneName;
	private bool isFirstTransitionDone;

	public UILabel loadLabel;
	private int dotIndex;
	private IEnumerator dotsRoutine;

	// Use this for initialization
	void Start()
	{
		// Keeps the overlay alive across the level load it starts itself.
		DontDestroyOnLoad(this);
	}

	public void loadScene(string sceneName)
	{
		_sceneName = sceneName;
		backGameObject.playTween(true, a=>{
			isFirstTransitionDone = true;
			titleGameObject.playTween(true);
			loadGameObject.playTween(true);
			StartCoroutine(LoadScene());
		});
		dotsRoutine = dotsAnim();
		StartCoroutine(dotsRoutine);
	}

	private IEnumerator LoadScene()
	{
		yield return new WaitForSeconds(0.5f);
		var async = Application.LoadLevelAsync(_sceneName);

		// isFirstTransitionDone is set just before this coroutine starts, so in practice the loop
		// waits on the load.
		while(!async.isDone || !isFirstTransitionDone)
		{
			yield return null;
		}
		dotsStop();
		yield return new WaitForSeconds(0.1f);
		loadGameObject.playTween(false);
		titleGameObject.playTween(false, a=>{
			backGameObject.playTween(false);
		});
		yield return new WaitForSeconds(0.8f);
		StopCoroutine(LoadScene());
		Destroy(gameObject);
		TransitionManager.Instance.endTransition();
	}

	private IEnumerator dotsAnim()
	{
		while(true)
		{
			switch(dotIndex){
			case 0:
				loadLabel.text = "Loading ";
				break;
			case 1:
				loadLabel.text = "Loading .";
				break;
			case 2:
				loadLabel.text = "Loading ..";
				break;
			case 3:
				loadLabel.text = "Loading ...";
				break;
			}

			// Wraps 3 back to 0, so every 0.15 seconds the label steps through zero to three dots
			// and repeats.
			dotIndex = (dotIndex+1)%4;

		yield return new WaitForSeconds(0.15f);
		}

	}

	private void dotsStop()
	{
		if(dotsRoutine != null)
			StopCoroutine(dotsRoutine);
		// Leaves all three dots showing while the overlay fades out.
		loadLabel.text = "Loading ...";
	}
}
