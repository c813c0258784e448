/*
 * Switches every listed renderer to the material at one shared index and turns the spot light on
 * only for index 2.
 */
using UnityEngine;

public class CarSkinMaterial : MonoBehaviour
{
	[System.Serializable]
	public class GameObjectMaterial
	{
		public GameObject gameObject;
		public Material[] materials;

		public void setMaterial(int index)
		{
			// index must be valid for this object's own materials array, or the call throws.
			gameObject.GetComponent<Renderer>().material = materials[index];
		}
	}

	public GameObjectMaterial[] objects;
	public GameObject spotLight;

	void Start()
	{
		
	}

	void Update()
	{
		
	}

	public void setMaterial(int index)
	{
		foreach(GameObjectMaterial obj in objects)
		{
			obj.setMaterial(index);
		}

		spotLight.SetActive(index == 2);
	}
}
