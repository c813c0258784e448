/*
 * Copies the chosen color into the scene's ambient sky color when the component is enabled, and
 * again on every frame while the editor is not playing, so inspector edits show at once outside
 * play mode.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class AmbientLight : MonoBehaviour
{
	public Color ambient = Color.white;
	
	void OnEnable()
	{
		mcUpdate();
	}

	void Update()
	{
		if(!Application.isPlaying)
		{
			mcUpdate();
		}
	}

	void mcUpdate()
	{
		RenderSettings.ambientSkyColor = ambient;
	}}
