/*
 * Drive the menu UI: screen changes run through a transition, a panel stack moves between title
 * panels, and buttons show and hide the title screen. Each panel tween lasts 0.25 s, so one
 * default frame finishes a tween. Touch input, the UICamera, is expected off while a tween or
 * transition runs. A second class loads a scene under a loading overlay and then the web
 * preloader.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	private UserInterface ui;
	private Camera touch;
	private GameObject menu, options, credits, shop, transition;

	private GameObject Panel(GameObject parent, string name)
	{
		GameObject panel = Add(parent, name, typeof(UITweener));
		panel.GetComponent<UITweener>().duration = 0.25f;
		return panel;
	}

	public MenuTests()
	{
		GameObject scene = Root();
		touch = Add(scene, "UICamera", typeof(Camera), typeof(UICamera)).GetComponent<Camera>();
		// 1 << 5 is 32, the bit for layer 5, the layer given to the UI root.
		touch.cullingMask = 1 << 5;
		GameObject root = Add(scene, "UI", typeof(AudioListener), typeof(UserInterface));
		root.layer = 5;
		ui = root.GetComponent<UserInterface>();
		ui.transition = Add(root, "Transition", typeof(TransitionAnim)).GetComponent<TransitionAnim>();
		transition = ui.transition.gameObject;
		ui.transition.backGameObject = Panel(transition, "Back");
		ui.transition.titleGameObject = Panel(transition, "Title");
		transition.SetActive(false);
		GameObject title = Add(root, "TitleScreen", typeof(Titlescreen));
		menu = Panel(title, "Menu");
		title.GetComponent<Titlescreen>().menuPanel = menu;
		foreach(GameObject panel in new[] { options = Panel(title, "Options"), credits = Panel(title, "Credits"), shop = Panel(title, "Shop") })
			panel.SetActive(false);
		// The order follows ScreenName: index 0 is the title screen and index 1 is level select.
		ui.screenObjects = new[] { title, Add(root, "LevelSelect"), Add(root, "Garage"), Add(root, "Game") };
		scene.SetActive(true);
	}

	[Fact]
	public void ChangeScreenSwapsAtTheTransitionMidpointAndTheTitleScreenEndsIt()
	{
		// Eight frames (2 s) are enough for the whole change: level select is shown and the title
		// is hidden.
		ui.changeScreen(ScreenName.levelSelect);
		Frames(8);
		Assert.True(ui.screenObjects[1].activeSelf);
		Assert.False(ui.screenObjects[0].activeSelf);
		ui.setPanelEnabled();
		Frames(4);

		// The change only starts here: touch is blocked and the old screen stays visible until the
		// swap.
		ui.changeScreen(ScreenName.titleScreen);
		Assert.True(ui.transitionActive && transition.activeSelf);
		Assert.False(touch.GetComponent<UICamera>().enabled);
		Assert.True(ui.screenObjects[1].activeSelf);
		// One frame later the title is swapped in, the listener and touch are back on, and its
		// menu panel is active.
		Engine.RunFrame(0.25f);
		Assert.True(ui.screenObjects[0].activeSelf && ui.audioListener.enabled && touch.GetComponent<UICamera>().enabled);
		Assert.False(ui.screenObjects[1].activeSelf);
		Assert.True(ui.isPanelActive(menu));
		// This call is expected to leave touch enabled and, four frames on, no transition running,
		// with the title still shown.
		ui.changeScreen(ScreenName.garage, options);
		Assert.True(touch.GetComponent<UICamera>().enabled);
		Frames(4);
		Assert.False(ui.transitionActive || transition.activeSelf);
		Assert.True(ui.screenObjects[0].activeSelf);
		ui.setBasePanel(menu);
		Frames(2);
		Assert.True(ui.isPanelActive(menu));
		// Both lines come from the title screen becoming active during the change.
		Assert.Contains("Analytics screen: _subscreen_titleScreen", log.ToString());
		Assert.Contains("Store: rating prompt", log.ToString());
	}

	[Fact]
	public void PanelStackPushesPopsAndBlocksTouchWhileATweenRuns()
	{
		// Touch is off while the panel tween runs; the one 0.25 s frame finishes it and turns
		// touch back on.
		ui.goToPanel(options);
		Assert.False(touch.GetComponent<UICamera>().enabled);
		Engine.RunFrame(0.25f);
		Assert.True(touch.GetComponent<UICamera>().enabled);
		Assert.True(ui.isPanelActive(options) && options.activeSelf);
		Assert.False(menu.activeSelf);

		// backToPanel pops one level, from credits back to options.
		ui.goToPanel(credits);
		Frames(2);
		ui.backToPanel();
		Frames(2);
		Assert.True(ui.isPanelActive(options) && options.activeSelf);
		Assert.False(credits.activeSelf);

		// backToStart pops every level down to the base menu panel.
		ui.goToPanel(credits);
		Frames(2);
		ui.backToStart();
		Frames(2);
		Assert.True(ui.isPanelActive(menu) && menu.activeSelf);
		Assert.False(credits.activeSelf);

		// setNewBasePanel replaces the base at once, with no frame needed.
		ui.setNewBasePanel(shop);
		Assert.True(ui.isPanelActive(shop) && shop.activeSelf);
		Assert.False(menu.activeSelf);
	}

	[Fact]
	public void TitleScreenButtonsShowAndHideIt()
	{
		WebManager.Instance.gameName = "Parking";
		GameObject title = ui.screenObjects[0];
		// Without a hideTitleScreen component the click leaves the title shown.
		title.SendMessage("OnClick");
		Assert.True(title.activeSelf);
		title.AddComponent<hideTitleScreen>();
		title.SendMessage("OnClick");
		Assert.False(title.activeSelf);

		// The analytics event carries the game name from WebManager and an empty third field.
		GameObject button = Add(null, "Show", typeof(showTitleScreen));
		button.GetComponent<showTitleScreen>().titleScreen = title;
		button.SendMessage("OnClick");
		Assert.True(title.activeSelf);
		Assert.Contains("Analytics event: ClickShowTitlescreen / Parking /  / 1", log.ToString());
	}
}

public class SceneLoadingTests : SceneTest
{
	[Fact]
	public void NavigateToSceneLoadsItUnderTheOverlayThenEnds()
	{
		// The prefab is switched on but stays under the inactive root; the lookups later return
		// the live overlay and nothing once it ends.
		GameObject assets = Root();
		Transition prefab = Add(assets, "Transition", typeof(Transition)).GetComponent<Transition>();
		prefab.gameObject.SetActive(true);
		prefab.backGameObject = Add(prefab.gameObject, "Back", typeof(UITweener));
		prefab.titleGameObject = Add(prefab.gameObject, "Title", typeof(UITweener));
		prefab.loadGameObject = Add(prefab.gameObject, "Load", typeof(UITweener), typeof(UILabel));
		prefab.loadLabel = prefab.loadGameObject.GetComponent<UILabel>();
		foreach(UITweener tween in prefab.GetComponentsInChildren<UITweener>())
			tween.duration = 0.25f;
		TransitionManager.Instance.transitionPrefab = prefab;
		int ended = 0;
		// ended counts callback calls, so the test can show it fires exactly once.
		TransitionManager.Instance.navigateToScene("Garage", () => ended++);

		// One frame in, the overlay shows one loading dot.
		Engine.RunFrame(0.25f);
		Transition overlay = Object.FindObjectOfType<Transition>();
		Assert.Equal("Loading .", overlay.loadLabel.text);
		// By 1 s the level is requested and three dots show, but the callback waits for the
		// overlay to close.
		Frames(3);
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Equal("Loading ...", overlay.loadLabel.text);
		Assert.Equal(0, ended);
		// Five more frames end it: the callback fires once and the overlay is gone, with its back
		// tween rewound to 0.
		Frames(5);
		Assert.Equal(1, ended);
		Assert.Null(Object.FindObjectOfType<Transition>());
		Assert.Equal(0, overlay.backGameObject.GetComponent<UITweener>().tweenFactor);

		// The preloader hides its thumbnails after one frame.
		WebPreloader preloader = Add(null, "Preloader", typeof(WebPreloader)).GetComponent<WebPreloader>();
		preloader.thumbsObject = Add(null, "Thumbs");
		Engine.RunFrame(0.25f);
		Assert.False(preloader.thumbsObject.activeSelf);
		// endAnimation loads the web game scene without firing the earlier callback again or
		// leaving an overlay.
		preloader.endAnimation();
		Frames(12);
		Assert.Equal("WebGameScene", Application.loadedLevelName);
		Assert.Equal(1, ended);
		Assert.Null(Object.FindObjectOfType<Transition>());
	}
}
