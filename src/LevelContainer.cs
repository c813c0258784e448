/*
 * Holds the scene's level and map objects and switches which of them is active;
 * DataManager.currentLevelNormal selects the current level.
 */
using UnityEngine;

public class LevelContainer : CustomUnitySingleton<LevelContainer>
{
	public GameObject[] mapObjects;

	public LevelClass[] levelArray;

	public LevelClass currentLevel
	{
		get { return levelArray[DataManager.Instance.currentLevelNormal]; }
	}
	

	/// <summary>
	/// Activates only the level at levelIndex; an index outside the array deactivates them all.
	/// </summary>
	public void setActiveLevel(int levelIndex)
	{
		for(int i=0; i< levelArray.Length; i++)
		{
			levelArray[i].gameObject.SetActive(i == levelIndex);
		}
	}

	public void setActiveMap(GameObject mapObject)
	{
		foreach(GameObject map in mapObjects)
		{
			map.SetActive(map == mapObject);
		}
		// Turning the map off and on again makes its components run OnDisable and OnEnable even if
		// it was already active; this also activates a map that is not in mapObjects.
		mapObject.SetActive(false);
		mapObject.SetActive(true);
	}
}
