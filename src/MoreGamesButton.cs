/*
 * Handles a more-games button. It logs an analytics event tagged with the platform and the
 * button's zone, then sends the player to more games. On web builds the zone name goes to
 * WebManager. Elsewhere the ad manager's more-games view is shown if there is one, or else a store
 * page chosen by billing platform is opened. Tutorial-zone buttons hide themselves for four
 * cobrands.
 */
using UnityEngine;

public class MoreGamesButton : MonoBehaviour
{
	public enum mZones{ preloader, titleScreen, levelSelect, garage, tutorial, endScreen, logo, credits, pause, thumb1, thumb2}
	/// <summary>
	/// Must stay in the same order as mZones, because the enum value is cast to an index here;
	/// thumb1 maps to the tenth entry.
	/// </summary>
	private string[] zones = new string[]{"preloader", "titlescreen", "level_select", "garage", "help_tutorial", "endscreen", "logo", "credits", "pause", "thumb1", "thumb2"};
	public mZones zone;

	/// <summary>
	/// Appended after the zone name in the analytics label, so zone garage with index 2 gives
	/// "garage 2".
	/// </summary>
	public int index;
	internal string GooglePlayUrl = "https://play.google.com/store/apps/developer?id=Calnenia";
	internal string AmazonUrl = "http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Calnenia&node=2350149011";
	internal string iTunesUrl = "https://itunes.apple.com/us/artist/calnenia/id000000000";

	void Start ()
	{
		if(zone == mZones.tutorial)
		{
			if(WebManager.Instance.cobrand == WebManager.Cobrands.y8 || WebManager.Instance.cobrand == WebManager.Cobrands.fog || WebManager.Instance.cobrand == WebManager.Cobrands.myPlayYard || WebManager.Instance.cobrand == WebManager.Cobrands.kibaGames)
			{
					gameObject.SetActive(false);
			}
		}
	}

	void OnClick()
	{
		if(!enabled)
		{
			return;
		}

		string platformString = string.Empty;


		//ANALYTICS
		if(GameManager.Instance.gameType == GameManager.GameType.Web)
		{
			platformString = "Web";
		}
		else
		{
			// Non-web builds tag the event with the billing platform's enum name.
			platformString = Unibiller.BillingPlatform.ToString();
		}

		Debug.Log(zone);

		// The action reads ClickMoreGamesButton_ plus platform and zone, for example
		// ClickMoreGamesButton_Web_pause for the pause zone on web.
		AnalyticsManager.Instance.SendEventHit("ClickMoreGamesButton", "ClickMoreGamesButton_"+platformString+"_"+zones[(int)zone], zones[(int)zone]+" "+index, 1);

		if(GameManager.Instance.gameType == GameManager.GameType.Web)
		{
			WebManager.Instance.moreGamesClick(zones[(int)zone]);
		}
		else
		{
            // The ad manager's own more-games view comes first; store URLs are only a fallback.
            if (GlobalAdManager.Instance.hasMoreGames())
            {
                GlobalAdManager.Instance.showMoreGames(null);
            }
            else
            {
                switch (Unibiller.BillingPlatform)
                {
                    case Unibill.Impl.BillingPlatform.GooglePlay: UtilParking.OpenURL(GooglePlayUrl); break;
                    case Unibill.Impl.BillingPlatform.AmazonAppStore: UtilParking.OpenURL(AmazonUrl); break;
                    // MacAppStore and every platform not listed share iTunesUrl.
                    case Unibill.Impl.BillingPlatform.MacAppStore: UtilParking.OpenURL(iTunesUrl); break;
                    default: UtilParking.OpenURL(iTunesUrl); break;

                }
            }
            
            
		}

	}}
