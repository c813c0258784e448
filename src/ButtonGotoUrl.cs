/*
 * Opens the configured URL through UtilParking.OpenURL when the component gets an OnClick message
 * while it is enabled.
 */
using UnityEngine;

public class ButtonGotoUrl : MonoBehaviour
{
	public string url;

	void OnClick()
	{
		// Unity's SendMessage still reaches a disabled component, so the enabled flag is checked
		// by hand.
		if(!enabled)
		{
			return;
		}

		UtilParking.OpenURL(url);
	}}
