using UnityEngine;

/// <summary>
/// The player's saved choices: indices into the car skins and the level list.
/// </summary>
public class DataManager : CustomUnitySingletonPersistent<DataManager>
{
	public int currentCar;
	public int currentLevelNormal;
}
