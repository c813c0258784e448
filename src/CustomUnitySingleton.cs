using UnityEngine;

/// <summary>
/// The one instance in the scene, found when first asked, so another script's Awake may ask before
/// this one's Awake has run.
/// </summary>
public class CustomUnitySingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if(_instance == null)
				_instance = FindObjectOfType<T>();
			return _instance;
		}
	}

	void Awake()
	{
		CustomAwake();
	}

	protected virtual void CustomAwake()
	{
	}
}
