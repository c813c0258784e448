/*
 * Shows or hides its own object on enable, depending on whether the game type is Web or Mobile.
 */
using UnityEngine;

public class ButtonHidePlatform : MonoBehaviour {
	public bool hideOnWeb = true;

	void OnEnable () {
		// With hideOnWeb true the object deactivates on Web; with it false it deactivates on
		// Mobile; any other combination leaves it active.
		gameObject.SetActive(!(hideOnWeb && GameManager.Instance.gameType == GameManager.GameType.Web ||
		                       !hideOnWeb && GameManager.Instance.gameType == GameManager.GameType.Mobile));
	}
}
