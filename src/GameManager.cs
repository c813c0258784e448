using UnityEngine;

public class GameManager : CustomUnitySingletonPersistent<GameManager>
{
	public enum GameType {Web, Mobile, Standalone};

	public GameType gameType;
}
