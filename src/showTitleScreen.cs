using UnityEngine;

public class showTitleScreen : MonoBehaviour {
	public GameObject titleScreen;
    // Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Reopens the title screen and logs the click under the game's name with a value of 1.
    /// </summary>
    void OnClick()
    {
		titleScreen.SetActive(true);
		AnalyticsManager.Instance.SendEventHit("ClickShowTitlescreen", WebManager.Instance.gameName, string.Empty, 1);
    }

    // Update is called once per frame
	void Update () {
	
	}
}
