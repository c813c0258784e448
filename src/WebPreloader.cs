/*
 * Hides the thumbnails on start and, when endAnimation is called, asks TransitionManager to
 * navigate to WebGameScene, passing null as the second argument.
 */
using UnityEngine;

public class WebPreloader : MonoBehaviour
{
	public GameObject thumbsObject;

	void Start()
	{
		thumbsObject.SetActive(false);
	}

	public void endAnimation()
	{
		TransitionManager.Instance.navigateToScene("WebGameScene", null);
	}
}
