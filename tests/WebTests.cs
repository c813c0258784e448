/*
 * Check what web-facing code sends to the page or log for links, buttons, cobrands and the cursor.
 * Page navigation is checked through the logged ExternalEval and ExternalCall lines, and other
 * actions through "Open Url" and analytics lines. The constructor runs a frame, sets the URLs and
 * game name, and clears the log, so Lines() holds only the test's own output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WebTests : SceneTest
{
	/// <summary>
	/// The fixed script between the campaign and the zone. It splices in the page's hostname with
	/// "www" removed.
	/// </summary>
	private const string Tracking = "&utm_source=' + window.location.hostname.replace('www','') +'&utm_medium=game_referral&utm_content=";
	private readonly WebManager web;

	public WebTests()
	{
		web = WebManager.Instance;
		Engine.RunFrame(0.25f);
		web.moreGamesUrl = "http://more/";
		web.thumb1Url = "http://one/";
		web.thumb2Url = "http://two/";
		web.gameName = "Parking";
		// Clearing the log drops startup output, so the exact-sequence asserts see only the test's
		// own lines.
		log.GetStringBuilder().Clear();
	}

	[Fact]
	public void MoreGamesLinksCarryTheZoneAndCobrand()
	{
		// On the web player each link is run as script. thumb1 and thumb2 use their own URLs and
		// any other zone uses moreGamesUrl. The content ends with the cobrand name, then "|", then
		// the zone.
		Application.platform = RuntimePlatform.WindowsWebPlayer;
		web.moreGamesClick("thumb1");
		web.moreGamesClick("thumb2");
		web.moreGamesClick("pause");
		// The cobrand click needs no campaign. With the simple cobrand its base URL is empty.
		web.cobrandClick();
		web.cobrand = WebManager.Cobrands.simple;
		web.moreGamesClick("logo");
		web.cobrandClick();
		Assert.Equal(new[] {
			"ExternalEval: window.location='http://one/?utm_campaign=Parking" + Tracking + "cobrand|thumb1';",
			"ExternalEval: window.location='http://two/?utm_campaign=Parking" + Tracking + "cobrand|thumb2';",
			"ExternalEval: window.location='http://more/?utm_campaign=Parking" + Tracking + "cobrand|pause';",
			"ExternalEval: window.location='http://www.y8.com/' + window.location.hostname.replace('www','') +'';",
			"ExternalEval: window.location='http://more/?utm_campaign=Parking" + Tracking + "simple|logo';",
			"ExternalEval: window.location='' + window.location.hostname.replace('www','') +'';" }, Lines().Where(l => l.StartsWith("ExternalEval")));
	}

	[Fact]
	public void UrlButtonReachesThePageByPlatformOnlyWhenEnabled()
	{
		ButtonGotoUrl button = Add(null, "Link", typeof(ButtonGotoUrl)).GetComponent<ButtonGotoUrl>();
		// Quotes and a trailing backslash show the escaping: only the web-player script escapes
		// them, as \' and \\.
		button.url = @"http://a/?q='x'\";
		foreach(RuntimePlatform platform in new[] { RuntimePlatform.WindowsWebPlayer, RuntimePlatform.WebGLPlayer, RuntimePlatform.WindowsPlayer })
		{
			Application.platform = platform;
			button.gameObject.SendMessage("OnClick");
		}
		// Each of the three clicks logs "Open Url" and then its platform call: script on the web
		// player, OpenURL with an empty second argument on WebGL, nothing more on desktop. The
		// disabled click adds nothing.
		button.enabled = false;
		button.gameObject.SendMessage("OnClick");
		Assert.Equal(new[] {
			@"Open Url: http://a/?q='x'\",
			@"ExternalEval: window.location='http://a/?q=\'x\'\\' + window.location.hostname.replace('www','') +'';",
			@"Open Url: http://a/?q='x'\",
			@"ExternalCall: OpenURL(http://a/?q='x'\, )",
			@"Open Url: http://a/?q='x'\" }, Lines());
	}

	[Fact]
	public void CobrandPicksTheLogoTutorialLinkAndTutorialButton()
	{
		// Each cobrand sets the logo sprite, hiding the sprite when there is none. swaps picks the
		// second more-games object over the first and the tutorial button.
		GameManager.Instance.gameType = GameManager.GameType.Web;
		GameObject logo = null;
		foreach(var (cobrand, sprite, swaps) in new[] { (WebManager.Cobrands.y8, "logo_Y8", true), (WebManager.Cobrands.fog, null, true), (WebManager.Cobrands.gamesxl, "logo_GAMESXL", false) })
		{
			web.cobrand = cobrand;
			GameObject scene = Root();
			logo = Add(scene, "Logo", typeof(UISprite), typeof(UIButton), typeof(CobrandButton));
			TutorialPanel tutorial = Add(scene, "Tutorial", typeof(TutorialPanel)).GetComponent<TutorialPanel>();
			tutorial.moreGamesObject = Add(scene, "MoreGames");
			tutorial.moreGamesObject2 = Add(scene, "MoreGames2");
			GameObject button = Add(scene, "MoreGamesButton", typeof(MoreGamesButton));
			button.GetComponent<MoreGamesButton>().zone = MoreGamesButton.mZones.tutorial;
			scene.SetActive(true);
			Engine.RunFrame(0.25f);
			Assert.Equal(sprite != null, logo.GetComponent<UISprite>().enabled);
			Assert.Equal(sprite, logo.GetComponent<UISprite>().spriteName);
			Assert.Equal(sprite, logo.GetComponent<UIButton>().normalSprite);
			Assert.Equal(new[] { !swaps, swaps, !swaps }, new[] { tutorial.moreGamesObject, tutorial.moreGamesObject2, button }.Select(o => o.activeSelf));
		}
		// The last cobrand's logo click logs nothing in the web build and opens a fixed page on
		// mobile.
		logo.SendMessage("OnClick");
		GameManager.Instance.gameType = GameManager.GameType.Mobile;
		logo.SendMessage("OnClick");
		Assert.Equal(new[] { "Open Url: http://www.gamesxl.com/" }, Lines());
	}

	[Fact]
	public void MoreGamesButtonSendsItsHitThenOpensWebAdOrStorePage()
	{
		// On WebGL the button logs its zone, an analytics hit with zone and index, and then the
		// URL split at the hostname splice between Open Url and OpenURL.
		MoreGamesButton button = Add(null, "MoreGames", typeof(MoreGamesButton)).GetComponent<MoreGamesButton>();
		button.zone = MoreGamesButton.mZones.garage;
		button.index = 2;
		GameManager.Instance.gameType = GameManager.GameType.Web;
		Application.platform = RuntimePlatform.WebGLPlayer;
		button.gameObject.SendMessage("OnClick");
		Assert.Equal(new[] { "garage", "Analytics event: ClickMoreGamesButton / ClickMoreGamesButton_Web_garage / garage 2 / 1",
			"Open Url: http://more/?utm_campaign=Parking&utm_source=",
			"ExternalCall: OpenURL(http://more/?utm_campaign=Parking&utm_source=, &utm_medium=game_referral&utm_content=cobrand|garage)" }, Lines());

		// On mobile the ad network's page wins whenever it is available.
		Application.platform = RuntimePlatform.WindowsPlayer;
		GameManager.Instance.gameType = GameManager.GameType.Mobile;
		GlobalAdManager.Instance.moreGamesAvailable = true;
		button.gameObject.SendMessage("OnClick");
		Assert.Equal("Ad network: more games page", Lines().Last());
		GlobalAdManager.Instance.moreGamesAvailable = false;
		// Without it, the store is chosen by billing platform; both Apple platforms use the iTunes
		// URL.
		foreach(var (platform, url) in new[] { (Unibill.Impl.BillingPlatform.GooglePlay, button.GooglePlayUrl), (Unibill.Impl.BillingPlatform.AmazonAppStore, button.AmazonUrl),
			(Unibill.Impl.BillingPlatform.MacAppStore, button.iTunesUrl), (Unibill.Impl.BillingPlatform.AppleAppStore, button.iTunesUrl) })
		{
			Unibiller.BillingPlatform = platform;
			button.gameObject.SendMessage("OnClick");
			Assert.Equal(new[] { "Analytics event: ClickMoreGamesButton / ClickMoreGamesButton_" + platform + "_garage / garage 2 / 1", "Open Url: " + url }, Lines().Skip(Lines().Length - 2));
		}
		int count = Lines().Length;
		// A disabled button logs nothing at all.
		button.enabled = false;
		button.gameObject.SendMessage("OnClick");
		Assert.Equal(count, Lines().Length);
	}

	[Fact]
	public void ButtonHidesOnItsPlatformOnly()
	{
		// hideOnWeb hides the button on Web only; false hides it on Mobile only; Standalone always
		// shows it.
		foreach(var (hideOnWeb, type, shown) in new[] { (true, GameManager.GameType.Web, false), (true, GameManager.GameType.Mobile, true),
			(false, GameManager.GameType.Mobile, false), (false, GameManager.GameType.Web, true), (true, GameManager.GameType.Standalone, true) })
		{
			GameManager.Instance.gameType = type;
			GameObject scene = Root();
			GameObject button = Add(scene, "Button", typeof(ButtonHidePlatform));
			button.GetComponent<ButtonHidePlatform>().hideOnWeb = hideOnWeb;
			scene.SetActive(true);
			Assert.Equal(shown, button.activeSelf);
		}
	}

	[Fact]
	public void CursorShowsTheHoverCursorOverButtonsWithASprite()
	{
		// Over five frames only three lines appear, so the cursor is set only when it changes, not
		// every frame.
		CursorScript cursor = Add(null, "Cursor", typeof(CursorScript)).GetComponent<CursorScript>();
		cursor.PointerCursor = new Texture2D { name = "pointer" };
		cursor.HoverCursor = new Texture2D { name = "hover" };
		// A sprite alone is not enough for the hover cursor; the hovered object also needs a
		// button.
		UICamera.hoveredObject = null;
		Frames(2);
		UICamera.hoveredObject = Add(null, "Button", typeof(UIButton), typeof(UISprite));
		Frames(2);
		UICamera.hoveredObject = Add(null, "Label", typeof(UISprite));
		Engine.RunFrame(0.25f);
		Assert.Equal(new[] { "SetCursor: pointer", "SetCursor: hover", "SetCursor: pointer" }, Lines());
	}
}
