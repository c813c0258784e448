/*
 * In Awake, collects the direct children that carry a PoliceCar component. Whenever the container
 * is enabled, it reactivates every direct child, police car or not.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoliceCarContainer : MonoBehaviour
{
	internal List<Transform> policeCars = new List<Transform>();
	
	void Awake()
	{
		foreach(Transform t in transform)
		{
			if(t.GetComponent<PoliceCar>() != null)
			{
				policeCars.Add(t);
			}
		}
	}

	void OnEnable()
	{
		foreach(Transform t in transform)
		{
			t.gameObject.SetActive(true);
		}
	}


}
