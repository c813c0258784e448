// Stand-ins for the services this build cannot reach (analytics, ad network, the store's rating
// prompt), on the game's persistent singleton: each writes what it would send to the log.
using System;
using UnityEngine;

public class AnalyticsManager : CustomUnitySingletonPersistent<AnalyticsManager>
{
	public void SendEventHit(string category, string action, string label, long value)
	{
		Debug.Log("Analytics event: " + category + " / " + action + " / " + label + " / " + value);
	}

	public void changeScreen(string screenName)
	{
		Debug.Log("Analytics screen: " + screenName);
	}
}

public class GlobalAdManager : CustomUnitySingletonPersistent<GlobalAdManager>
{
	/// <summary>No ad network here: false unless a test's own call sets it.</summary>
	internal bool moreGamesAvailable = false;

	public bool hasMoreGames() { return moreGamesAvailable; }

	public void showMoreGames(Action callback)
	{
		Debug.Log("Ad network: more games page");
		if(callback != null)
			callback();
	}
}

public class MobileManager : CustomUnitySingletonPersistent<MobileManager>
{
	public void rateThisApp()
	{
		Debug.Log("Store: rating prompt");
	}
}
