/*
 * Logs each AdMob banner and interstitial event to the Unity console while the component is
 * enabled, and requests a new interstitial as soon as one is presented. Awake passes the shared
 * static flag by ref, together with this object, to AdmobAdAgent.RetainGameObject, then calls
 * AdmobAd.Instance(). Handlers are attached to the static AdmobAdAgent events in OnEnable and
 * detached in OnDisable, so the events stop calling this component once it is disabled or
 * destroyed. Each handler prints only when debug is true.
 */
using UnityEngine;

public class AdmobAdListener : MonoBehaviour
{
	/// <summary>
	/// When false, every handler below stays silent, but the interstitial request in
	/// OnPresentScreenInterstitial still runs.
	/// </summary>
	public bool debug = true;

	// Ad keeps gameobject so only one instance can be sure to listen clicking event
	private static bool _instanceFound = false;

	/// <summary>
	/// Runs before OnEnable, so the retain step and the AdmobAd.Instance() call both happen before
	/// any handler is attached.
	/// </summary>
	void Awake ()
	{
		AdmobAdAgent.RetainGameObject(ref _instanceFound, this.gameObject);
		AdmobAd.Instance();
	}

	// listenering event of changing state of banner. Add action when you get start to listen for event
	void OnEnable ()
	{
		AdmobAdAgent.OnReceiveAd += OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;
		AdmobAdAgent.OnPresentScreen += OnPresentScreen;
		AdmobAdAgent.OnDismissScreen += OnDismissScreen;
		AdmobAdAgent.OnLeaveApplication += OnLeaveApplication;
		AdmobAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
		AdmobAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;
		AdmobAdAgent.OnAdShown += OnAdShown;
		AdmobAdAgent.OnAdHidden += OnAdHidden;
	}

	// End event listen of banner
	void OnDisable ()
	{
		// Each -= here must match a += in OnEnable; a handler left attached would keep this
		// component referenced by a static event and be called after the object is gone.
		AdmobAdAgent.OnReceiveAd -= OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;
		AdmobAdAgent.OnPresentScreen -= OnPresentScreen;
		AdmobAdAgent.OnDismissScreen -= OnDismissScreen;
		AdmobAdAgent.OnLeaveApplication -= OnLeaveApplication;
		AdmobAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
		AdmobAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;
		AdmobAdAgent.OnAdShown -= OnAdShown;
		AdmobAdAgent.OnAdHidden -= OnAdHidden;
	}

	void OnReceiveAd ()
	{
		if (debug) {
			Debug.Log (GetType ().ToString () + " - " + "OnReceiveAd()" + " Fired.");
		}
	}

	/// <summary>
	/// err is the text passed by the agent's failure event and is appended to the log line
	/// unchanged.
	/// </summary>
	void OnFailedToReceiveAd (string err)
	{
		if (debug) {
			Debug.Log (GetType ().ToString () + " - " + "OnFailedToReceiveAd()" + " Fired. " + "Error: " + err);
		}
	}
	
	void OnPresentScreen ()
	{
		if (debug) {
			Debug.Log (GetType ().ToString () + " - " + "OnPresentScreen()" + " Fired.");
		}
	}
	
	void OnDismissScreen ()
	{
		if (debug) {
			Debug.Log (GetType ().ToString () + " - " + "OnDismissScreen()" + " Fired.");
		}
	}
	
	void OnLeaveApplication ()
	{
		if (debug) {
			Debug.Log (GetType ().ToString () + " - " + "OnLeaveApplication()" + " Fired.");
		}
	}

	// EVENT NOTIFICATION

	void OnReceiveAdInterstitial ()
	{
		if (debug) {
			Debug.Log (GetType ().ToString () + " - " + "OnReceiveAdInterstitial()" + " Fired.");
		}
	}
	
	void OnFailedToReceiveAdInterstitial (string err)
	{
		if (debug) {
			Debug.Log (GetType ().ToString () + " - " + "OnFailedToReceiveAdInterstitial()" + " Fired. " + "Error: " + err);
		}
	}
	
	void OnPresentScreenInterstitial ()
	{
		if (debug) {
			Debug.Log (GetType ().ToString () + " - " + "OnPresentScreenInterstitial()" + " Fired.");
		}
		// Starts loading the next interstitial as soon as the current one appears, independent of
		// the debug flag.
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	
	void OnDismissScreenInterstitial ()
	{
		if (debug) {
			Debug.Log (GetType ().ToString () + " - " + "OnDismissScreenInterstitial()" + " Fired.");
		}
	}
	
	void OnLeaveApplicationInterstitial ()
	{
		if (debug) {
			Debug.Log (GetType ().ToString () + " - " + "OnLeaveApplicationInterstitial()" + " Fired.");
		}
	}
	
	void OnAdShown ()
	{
		if (debug) {
			Debug.Log (GetType ().ToString () + " - " + "OnAdShown()" + " Fired.");
		}
	}
	
	void OnAdHidden ()
	{
		if (debug) {
			Debug.Log (GetType ().ToString () + " - " + "OnAdHidden()" + " Fired.");
		}
	}
}
