/*
 * Holds web cobrand settings and opens outbound links from a persistent singleton. Three static
 * tables are indexed by the Cobrands value, so their entry order must match the enum numbering.
 * moreGamesClick builds a campaign-tagged link from the configured URLs and game name, and
 * cobrandClick opens the cobrand's own site.
 */
using UnityEngine;

public class WebManager : CustomUnitySingletonPersistent<WebManager>
{
	/// <summary>
	/// The explicit values 0 to 9 are the indexes into the tables below; a new cobrand needs an
	/// entry at the same position in each table.
	/// </summary>
	public enum Cobrands{simple = 0, dailyfreegames = 1, gamesxl = 2, fog = 3, jsoftj = 4, myPlayYard = 5, nowgamez = 6, trochoivui = 7,
		y8 = 8, kibaGames = 9};
	/// <summary>
	/// simple and myPlayYard have no site, so cobrandClick passes an empty string on for them.
	/// </summary>
	public static string[] cobrandUrls = new string[]{
		string.Empty, //simple
		"http://www.dailyfreegames.com/", //dailyfreegames
		"http://www.gamesxl.com/", //gamesxl
		"http://www.freeonlinegames.com/", //fog
		"http://jsoftj.com/", //jsoftj
		string.Empty, //mpy
		"http://www.nowgamez.com/", //nowgamez
		"http://trochoivui.com/", //trochoivui
		"http://www.y8.com/", //y8
		"http://www.kibagames.com/" //kibaGames
	};
	/// <summary>
	/// CobrandButton prefixes these with logo_ and hides its sprite when the entry is empty.
	/// </summary>
	public static string[] cobrandSpriteName = new string[]{
		string.Empty, //simple
		"DAILYFREEGAMES", //dailyfreegames
		"GAMESXL", //gamesxl
		string.Empty, //fog
		"JSOFTJ", //jsoftj
		string.Empty, //mpy
		"NOWGAMEZ", //nowgamez
		"TROCHOIVUI", //trochoivui
		"Y8", //y8
		"KibaGames"
	};
	public static string[] cobrandName = new string[]{"SIMPLE", "DAILYFREEGAMES", "GAMESXL", "FOG", "JSOFTJ", "MYPLAYYARD", "NOWGAMEZ", "TROCHOIVUI", "Y8", "KIBAGAMES"};


	public string moreGamesUrl;
	public string thumb1Url;
	public string thumb2Url;

	public string gameName;

	public Cobrands cobrand = Cobrands.simple;

	// Use this for initialization
	void Start ()
	{
		// Overwrites whatever the inspector set, so every run uses y8.
		cobrand = WebManager.Cobrands.y8;
	}
	
	public void moreGamesClick(string gameZone)
	{
		// For example, y8 clicked from "thumb2" gives utm_content=cobrand|thumb2.
		string utmContent = (cobrand == Cobrands.simple)?"simple":"cobrand";
		// Each branch splits the link around utm_source, leaving its value to OpenURL; any zone
		// other than thumb1 or thumb2 falls back to moreGamesUrl, and the zone text still goes
		// into utm_content.
		if(gameZone == "thumb1")
		{
            UtilParking.OpenURL(thumb1Url+"?utm_campaign="+gameName+"&utm_source=", "&utm_medium=game_referral&utm_content="+utmContent+"|"+gameZone);
		}
		else if(gameZone == "thumb2")
		{
            UtilParking.OpenURL(thumb2Url+"?utm_campaign="+gameName+"&utm_source=", "&utm_medium=game_referral&utm_content="+utmContent+"|"+gameZone);
		}
		else 
		{
            UtilParking.OpenURL(moreGamesUrl+"?utm_campaign="+gameName+"&utm_source=", "&utm_medium=game_referral&utm_content="+utmContent+"|"+gameZone);
		}
		
	}

	public void cobrandClick()
	{
		// The enum-to-int cast depends on cobrandUrls staying aligned with the Cobrands numbering.
		UtilParking.OpenURL(cobrandUrls[(int)cobrand], string.Empty); 
	}
}
