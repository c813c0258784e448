/*
 * On enable, switches the interface's audio listener on, sets the panel state and makes menuPanel
 * the base panel; disabling does nothing.
 */
using UnityEngine;

public class Titlescreen : MonoBehaviour
{
	public GameObject menuPanel;

    void OnEnable()
    {
		UserInterface.Instance.audioListener.enabled = true;
		UserInterface.Instance.setPanelEnabled();
		UserInterface.Instance.setBasePanel(menuPanel);
    }
    
    void OnDisable()
    {

    }
}
