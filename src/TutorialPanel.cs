/*
 * Chooses which more-games object the tutorial panel shows from the active cobrand, and hides the
 * panel on exit.
 */
using UnityEngine;

public class TutorialPanel : MonoBehaviour
{

	public GameObject moreGamesObject;
	public GameObject moreGamesObject2;
	// Use this for initialization
	void Start ()
	{
		// For fog, myPlayYard and y8 the first object is hidden and the optional second shown; any
		// other cobrand hides only the second, leaving the first as it is.
		if(WebManager.Instance.cobrand == WebManager.Cobrands.fog || 
		   WebManager.Instance.cobrand == WebManager.Cobrands.myPlayYard || 
		   WebManager.Instance.cobrand == WebManager.Cobrands.y8)
		{
			moreGamesObject.SetActive(false);
			if(moreGamesObject2 != null)
				moreGamesObject2.SetActive(true);
		}
		else if(moreGamesObject2 != null)
		{
			moreGamesObject2.SetActive(false);
		}
	}
	
	public void clickExit()
	{
		gameObject.SetActive(false);
	}
}
