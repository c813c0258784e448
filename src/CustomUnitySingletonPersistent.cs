using UnityEngine;

/// <summary>
/// Like CustomUnitySingleton, but survives scene loads: a second copy destroys itself, and Instance
/// creates the object when the scene holds none.
/// </summary>
public class CustomUnitySingletonPersistent<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<T>();
				if(_instance == null)
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		if(Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		CustomAwake();
	}

	protected virtual void CustomAwake()
	{
	}
}
