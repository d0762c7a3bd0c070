// Stand-in for the AdMob plugin (AdmobAdAgent, AdmobAd): no ad network runs here.
// The ad network's side (the example or a test) raises the callbacks.
using System;
using UnityEngine;

public static class AdmobAdAgent
{
	public static Action OnReceiveAd, OnPresentScreen, OnDismissScreen, OnLeaveApplication, OnAdShown, OnAdHidden;
	public static Action OnReceiveAdInterstitial, OnPresentScreenInterstitial, OnDismissScreenInterstitial, OnLeaveApplicationInterstitial;
	public static Action<string> OnFailedToReceiveAd, OnFailedToReceiveAdInterstitial;

	// The first call keeps its object across scene loads; a later one removes the duplicate.
	public static void RetainGameObject(ref bool found, GameObject go)
	{
		if (found)
		{
			go.activeSelf = false;
			Scene.objects.Remove(go);
		}
		else
			found = go.retained = true;
	}
}

public class AdmobAd
{
	static AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() => instance;

	public void LoadInterstitialAd(bool value) => Debug.Log("AdmobAd loads the next interstitial");
}
