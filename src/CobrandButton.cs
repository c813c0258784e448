/*
 * Shows the current cobrand's logo on a button and opens that cobrand's site when clicked, on Web
 * builds only. Start, and Update while not playing in the editor, both call changeSprite, which
 * looks up WebManager.cobrandSpriteName by the cobrand's enum value.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CobrandButton : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		changeSprite();
	}

	void OnClick()
	{
		// The enabled check keeps clicks inert while this component is switched off.
		if(enabled && GameManager.Instance.gameType == GameManager.GameType.Web)
			WebManager.Instance.cobrandClick();
	}

	//only works in inspector
	void Update()
	{
		if(!Application.isPlaying && GameManager.Instance.gameType == GameManager.GameType.Web)
		{
			changeSprite();
		}

	}

	private void changeSprite()
	{
		if(GameManager.Instance.gameType == GameManager.GameType.Web)
		{
			// An empty table entry, as for simple, fog or myPlayYard, hides the sprite instead of
			// naming a logo.
			if(string.IsNullOrEmpty(WebManager.cobrandSpriteName[(int)WebManager.Instance.cobrand]))
			{
				gameObject.GetComponent<UISprite>().enabled = false;
			}
			else
			{
				gameObject.GetComponent<UISprite>().enabled = true;
				// Both the sprite and the button's normal sprite get the name, so the button's
				// normal state shows the same logo.
				gameObject.GetComponent<UISprite>().spriteName = "logo_"+WebManager.cobrandSpriteName[(int)WebManager.Instance.cobrand];
				gameObject.GetComponent<UIButton>().normalSprite = "logo_"+WebManager.cobrandSpriteName[(int)WebManager.Instance.cobrand];
			}
		}
	}
}
