using UnityEngine;
using System;

/// <summary>
/// Starts a Transition overlay that loads the scene, and runs the caller's action once it ends.
/// </summary>
public class TransitionManager : CustomUnitySingletonPersistent<TransitionManager>
{
	public Transition transitionPrefab;

	private Action endAction;

	public void navigateToScene(string sceneName, Action endAction)
	{
		this.endAction = endAction;
		Instantiate(transitionPrefab).loadScene(sceneName);
	}

	public void endTransition()
	{
		Action action = endAction;
		endAction = null;
		if(action != null)
			action();
	}
}
