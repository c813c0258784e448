using UnityEngine;

/// <summary>
/// Fades every renderer on this object and below at once.
/// </summary>
public class AlphaCollector : MonoBehaviour
{
	private float _alpha = 1f;

	public float alpha
	{
		get { return _alpha; }
		set
		{
			_alpha = value;
			foreach(Renderer r in GetComponentsInChildren<Renderer>())
			{
				UtilParking.SetAlpha(r.gameObject, value);
			}
		}
	}
}
