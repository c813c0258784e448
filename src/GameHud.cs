using UnityEngine;

/// <summary>
/// Runs the saved level and shows its progress: messages, the parking indicator and the end panels.
/// </summary>
public class GameHud : CustomUnitySingleton<GameHud>
{
	public enum ParkingState {Intro, Game, Win, Fail};

	/// <summary>
	/// Index into failReasons of a crash; FrailPackage reports a broken package as 3.
	/// </summary>
	private const int FAIL_CRASH = 0;

	public ParkingState currentState = ParkingState.Intro;
	public PlayerCar playerCar;

	public GameObject winPanel;
	public GameObject failPanel;
	public GameObject[] failReasons;
	public GameObject checkPointMessage;
	public GameObject parkSpotMessage;
	public UISprite parkingIndicator;
	public UILabel parkingLabel;

	public LevelClass currentLevel
	{
		get { return LevelContainer.Instance.currentLevel; }
	}

	void Start()
	{
		LevelContainer.Instance.setActiveLevel(DataManager.Instance.currentLevelNormal);
		LevelContainer.Instance.setActiveMap(currentLevel.mapObject);
		currentLevel.initialize();
		currentState = ParkingState.Game;
	}

	void Update()
	{
		if(currentState == ParkingState.Game)
			currentLevel.mUpdate();
	}

	public void winGame()
	{
		currentState = ParkingState.Win;
		winPanel.playTween(true);
	}

	/// <summary>
	/// Only the reason object at this index is shown on the fail panel.
	/// </summary>
	public void setContinueFailPanel(int reason)
	{
		currentState = ParkingState.Fail;
		for(int i=0; i<failReasons.Length; i++)
		{
			failReasons[i].SetActive(i == reason);
		}
		failPanel.playTween(true);
	}

	public void onPlayerCollision()
	{
		setContinueFailPanel(FAIL_CRASH);
	}

	public void hitCheckPoint()
	{
		checkPointMessage.playTween(true);
	}

	public void hitParkSpot()
	{
		parkSpotMessage.playTween(true);
	}

	/// <summary>
	/// The indicator fills as the car gets closer; the label counts whole seconds only while parking.
	/// </summary>
	public void closeToPark(float percentage, bool isParking, float time)
	{
		parkingIndicator.fillAmount = 1 - percentage;
		parkingLabel.text = isParking ? ((int)time).ToString() : string.Empty;
	}
}
