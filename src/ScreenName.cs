/// <summary>
/// Indexes UserInterface.screenObjects, so the order must match it.
/// </summary>
public enum ScreenName
{
	titleScreen,
	levelSelect,
	garage,
	game
};
