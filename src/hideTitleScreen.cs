using UnityEngine;

/// <summary>
/// Hides the object it sits on when NGUI sends OnClick.
/// </summary>
public class hideTitleScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        gameObject.SetActive(false);
    }
}
