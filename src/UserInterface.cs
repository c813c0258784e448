/*
 * Manages the UI screens and a stack of panels inside the current screen. Screens are GameObjects
 * indexed by ScreenName, and only one is active at a time. changeScreen runs the transition and,
 * in its callback, swaps the active screen and clears the panel stack; transitionActive stays true
 * until endTransition clears it. Inside a screen, panelList holds the panel history with
 * panelIndex at the visible top. setBasePanel or setNewBasePanel starts the stack, goToPanel
 * pushes, backToPanel pops and backToStart returns to the base. goToPanel, backToPanel and
 * backToStart turn touch input off while the outgoing panel fades and back on in the tween
 * callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UserInterface : CustomUnitySingleton<UserInterface>
{
	/// <summary>
	/// Set while a screen transition runs; changeScreen ignores new requests until endTransition
	/// clears it.
	/// </summary>
	internal bool transitionActive = false;
	private ScreenName currentScreen;
	
	/// <summary>
	/// Points at the top of panelList; after changeScreen the list stays empty until a base panel
	/// is set.
	/// </summary>
	private int panelIndex = 0;
	
	public GameObject storePanel = null;
	private List<GameObject> panelList = new List<GameObject>();
	
	/// <summary>
	/// Panel requested through changeScreen, opened on top of the base once setBasePanel runs and
	/// then cleared.
	/// </summary>
	private GameObject screenFirstPanel = null;
	
	internal AudioListener audioListener;
	
	public TransitionAnim transition;
	
	public GameObject failedTransaction;
	
	private UICamera uiCamera;

	protected override void CustomAwake()
	{
		// setTouchInput toggles the UI camera that handles this object's layer.
		uiCamera = NGUITools.FindCameraForLayer(gameObject.layer).GetComponent<UICamera>();
		audioListener = GetComponent<AudioListener>();
		audioListener.enabled = false;

		// Only the default screen starts active; screenObjects must be ordered like ScreenName.
		for (int i = 0; i < screenObjects.Length; i++)
		{
			screenObjects[i].SetActive(i == (int)defaultScreen);
		}
		currentScreen = defaultScreen;
	}

	public ScreenName defaultScreen;
	public GameObject[] screenObjects;

	public void setTouchInput(bool value)
	{
		uiCamera.enabled = value;
	}

	public void changeScreen(ScreenName screen, GameObject firstPanel = null, Action endAction = null)
	{
		// If a transition is already running, the request is dropped and leaves touch input and
		// the first panel as they are.
		AnalyticsManager.Instance.changeScreen("_subscreen_"+screen);
		
		if(!transitionActive)
		{
			screenFirstPanel = firstPanel;
			setTouchInput(false);
			transitionActive = true;
			// This work runs in the transition's callback; touch input comes back here even though
			// transitionActive stays set until endTransition.
			transition.startTransition(() => {
				
				setTouchInput(true);
				
				screenObjects[(int)currentScreen].SetActive(false);
				currentScreen = screen;
				
				//clear the other panels, since a default will appear
				foreach(GameObject panel in panelList)
				{
					if(panel != null)
					{
						panel.SetActive(false);
					}
				}
				panelList = new List<GameObject>();
				
				panelIndex = 0;
				audioListener.enabled = false;
				screenObjects[(int)currentScreen].SetActive(true);
				
				if(endAction != null)
				{
					endAction.Invoke();
				}
			});
		}

	}

	public void setPanelEnabled()
	{

		if(transitionActive)
		{

			// This has an effect only while a screen transition is running.
			transition.endTransitionAnim();

		}
	}


	public void setBasePanel(GameObject basePanel)
	{
		// The stack restarts from this panel and drops any earlier history.
		panelList = new List<GameObject>() {basePanel};
		
		basePanel.setVisible();

		
		panelIndex = 0;
		
		// A first panel requested by changeScreen is pushed once and then forgotten, so a later
		// base panel does not reopen it.
		if(screenFirstPanel != null)
		{
			goToPanel(screenFirstPanel);
			screenFirstPanel = null;
		}
	}
	public void setNewBasePanel(GameObject basePanel, Action endAction = null)
	{
		// playAnim replaces the stack with the new base and tweens it in; both branches below run
		// it.
		Action playAnim = new Action(() => {
			print("setNewBasePanel 5");
			panelList = new List<GameObject>() {basePanel};
			panelIndex = 0;
			if(basePanel != null)
			{
				basePanel.playTween(true, null);
			}
			
			if(endAction != null)
			{
				endAction.Invoke();
			}
		});
				
		print("setNewBasePanel 1  /" + panelIndex);
		// With a null top there is no old panel to hide; otherwise the old panel is deactivated at
		// once, without a tween.
		if(panelList[panelIndex] == null)
		{
			print("setNewBasePanel 2");
			playAnim.Invoke();
		}
		else
		{
			setTouchInput(true);
			panelList[panelIndex].SetActive(false);
			playAnim.Invoke();
		}


	}
	public void endTransition()
	{
		transitionActive = false;
		//check if it needs to rate after the transition is over
		MobileManager.Instance.rateThisApp();
	}
	public void goToPanel(GameObject panel)
	{
		// endAnim pushes the new panel and tweens it in. It runs directly when the top is null,
		// and after the old panel's fade-out otherwise.
		Action endAnim = new Action(() => {
			panelList.Add(panel);
			panelIndex ++;
			panel.playTween(true);
		});
		
		if(panelList[panelIndex] == null)
		{
			endAnim.Invoke();
		}
		else if(panel != panelList[panelIndex])
		{
			setTouchInput(false);
			panelList[panelIndex].playTween(false, a => {
				
				setTouchInput(true);
				// panelIndex still points at the outgoing panel here, because the push happens
				// only afterwards in endAnim.
				panelList[panelIndex].SetActive(false);
				
				endAnim.Invoke();
			});
		}
	}
	public void backToPanel()
	{
		setTouchInput(false);
		// After the fade-out, the top entry is removed and the one below is tweened back in; a
		// stack of base, A, B at index 2 ends as base, A at index 1.
		panelList[panelIndex].playTween(false, a => {
			
			setTouchInput(true);
			panelList[panelIndex].SetActive(false);
			
			panelList.RemoveAt(panelIndex);
			panelIndex--;
			
			if(panelList[panelIndex] != null)
			{
				panelList[panelIndex].playTween(true);
			}
		});
		
		
	}
	public void backToStart()
	{
		setTouchInput(false);
		panelList[panelIndex].playTween(false, a => {
			
			setTouchInput(true);
			panelList[panelIndex].SetActive(false);
			
			// Removes every entry above the base: with index 3 and four entries it removes indices
			// 1 to 3 and leaves only the base.
			panelList.RemoveRange(1,panelIndex);
			
			panelIndex = 0;
			
			if(panelList[panelIndex] != null)
			{
				panelList[panelIndex].playTween(true);
			}
		});
		
		
	}
	/// <summary>
	/// Compares only against the top of the stack, so a panel lower in the history reports false.
	/// </summary>
	public bool isPanelActive(GameObject panel)
	{
		return panelList[panelIndex] == panel;
	}
}
