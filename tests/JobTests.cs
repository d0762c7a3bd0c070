/*
 * Drives the example's scene through GameScene and checks the State line, the captured console
 * output, PlayerPrefs and Advertisement. The constructor resets the static values that outlast a
 * scene load (saved prefs, time scale, volume, Unity Ads support) and sends console output to log.
 * That is why tests run one at a time: they share these statics and the console. Launch stands for
 * starting the app with no game id and reports whether the rate dialog is shown.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the example's scene and drives it with its commands, as the start does.
public class JobTests
{
	/// <summary>
	/// These tests call GameScene.Run rather than Main, so no state lines are printed. The log
	/// holds only what the code writes, such as Debug.Log, OpenURL and unknown commands.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public JobTests()
	{
		// Also deletes PlayerPrefs.txt, so money or counts saved by an earlier test or run cannot
		// carry over.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Advertisement.isSupported = true;
		Console.SetOut(log);
	}

	// Runs the commands and returns the state line that the start prints after them.
	static string Run(params string[] commands)
	{
		foreach (var command in commands)
			GameScene.Run(command);
		return GameScene.State();
	}

	static bool Launch()
	{
		GameScene.Load("");
		// Find sees only active objects, so this is true just when the dialog is shown on this
		// launch.
		return GameObject.Find("RateDialog") != null;
	}

	[Fact]
	public void RaceOfferShowsOnTickPausesAndPaysTheWatchedAd()
	{
		GameScene.Load("GAME");
		// The race offer is timed: 31 s after load AnimMotor is shown, and 10 s later it is gone.
		Assert.StartsWith("shown: AnimCoin AnimMotor |", Run("wait 31"));
		Assert.StartsWith("shown: AnimCoin |", Run("wait 10"));
		// Showing the panel is expected to near-pause the game (timeScale 0.001) and mute it.
		// Skipping restores both to 1.
		Assert.StartsWith("shown: AnimCoin GameAdsPanel | timeScale 0.001 | volume 0 |", Run("GameAds ShowAdsPanel"));
		Assert.StartsWith("shown: AnimCoin | timeScale 1 | volume 1 |", Run("GameAds SkipButton"));
		// With the id "GAME" an ad is ready, so watching is expected to pay 2500 and play the
		// reward animation right after the ad.
		Assert.StartsWith("shown: AnimCoin | timeScale 1 | volume 1 | totalPrize 2500 |", Run("GameAds ShowAdsPanel", "GameAds WatchAdsButton"));
		Assert.Contains("Advertisement shows rewardedVideoZone\nAnimation reward plays on GiftText", log.ToString());
	}

	[Fact]
	public void MenuOfferPaysTheWatchedAdIntoSavedMoney()
	{
		GameScene.Load("GAME");
		Assert.StartsWith("shown: MenuAdsPanel |", Run("MenuAds ShowAdsPanel"));
		Assert.StartsWith("shown: AnimCoin |", Run("MenuAds WatchAdsButton"));
		Assert.Contains("Advertisement shows rewardedVideoZone", log.ToString());
		GameScene.Load("GAME");
		Assert.Contains("| Money 2500 |", Run("MenuAds ShowAdsPanel"));
		// The second load is the second launch, so the rate dialog is expected to show as well.
		Assert.StartsWith("shown: RateDialog AnimCoin |", Run("MenuAds SkipButton"));
	}

	[Fact]
	public void WithNoAdReadyTheRaceGivesGiftCoinsAndTheMenuOpensNoAdsPanel()
	{
		GameScene.Load("");
		// With "" no ad is ready, so the race is expected to pay 100 gift coins instead and the
		// menu to open NoAdsPanel.
		Assert.StartsWith("shown: AnimCoin | timeScale 1 | volume 1 | totalPrize 100 |", Run("GameAds ShowAdsPanel"));
		Assert.Equal("You got 100 gift coin!", GameObject.Find("GiftText").GetComponent<UnityEngine.UI.Text>().text);
		Assert.StartsWith("shown: NoAdsPanel AnimCoin |", Run("MenuAds ShowAdsPanel"));
		Assert.Contains("| Money 0 |", Run("MenuAds WatchAdsButton"));
		Assert.StartsWith("shown: AnimCoin |", Run("MenuAds SkipButton"));
		// The whole log is this one line: no ad was shown and nothing else was logged.
		Assert.Equal("Animation reward plays on GiftText", log.ToString().Trim());
	}

	[Fact]
	public void RateDialogShowsFromTheSecondLaunchUntilYesOpensTheStore()
	{
		Assert.False(Launch());
		Assert.True(Launch());
		Run("RateDialog ClickYes");
		Assert.Equal("OpenURL market://details?id=com.example.racing", log.ToString().Trim());
		// Range(3, 10) stands for launches 3 through 12, none of which may show the dialog after
		// Yes.
		Assert.DoesNotContain(true, Enumerable.Range(3, 10).Select(launch => Launch()));
	}

	[Theory]
	[InlineData("ClickNo", 10)]
	[InlineData("ClickRemindMeLater", 5)]
	public void RateDialogAnsweredComesBackOnTheLaunchOfItsCount(string answer, int launchShown)
	{
		Launch();
		Launch();
		Run("RateDialog " + answer);
		// For ClickNo with 10, Range(3, 7) hides launches 3 to 9, then launches 10 and 11 must
		// both show the dialog. For ClickRemindMeLater with 5, launches 3 and 4 are hidden, then 5
		// and 6 show it.
		Assert.DoesNotContain(true, Enumerable.Range(3, launchShown - 3).Select(launch => Launch()));
		Assert.True(Launch() && Launch());
	}

	[Fact]
	public void UnityAdsStartsWithTheSceneGameIdWhereSupported()
	{
		GameScene.Load("");
		Assert.False(Advertisement.IsReady());
		GameScene.Load("GAME");
		Assert.True(Advertisement.IsReady());
		Advertisement.isSupported = false;
		GameScene.Load("GAME");
		// Equal on the whole log also proves the two earlier loads logged nothing.
		Assert.Equal("Platform not supported", log.ToString().Trim());
	}

	[Fact]
	public void AdmobListenerKeepsOneListenerThatLogsEveryEvent()
	{
		GameScene.Load("");
		// Two loads leave the first load's retained listener plus a new one. Assert.Single below
		// then fails if more than one listener logs an event.
		GameScene.Load("");
		// Every public static field of AdmobAdAgent is one callback. "no fill" reaches only the
		// Action<string> ones as their error text.
		foreach (var callback in typeof(AdmobAdAgent).GetFields())
		{
			string fired = "AdmobAdListener - " + callback.Name + "() Fired.";
			Run("AdmobAdAgent " + callback.Name + " no fill");
			// Counts matching lines across the whole log so far, not just this event's output.
			Assert.Single(log.ToString().Split('\n'), line => line.StartsWith(fired));
			if (callback.FieldType == typeof(Action<string>))
				Assert.Contains(fired + " Error: no fill", log.ToString());
		}
		Assert.Contains("OnPresentScreenInterstitial() Fired.\nAdmobAd loads the next interstitial", log.ToString());
	}

	[Fact]
	public void AdmobListenerIsQuietWithDebugOffAndDeafWhenDisabled()
	{
		GameScene.Load("");
		var listener = GameObject.Find("AdmobListener");
		listener.GetComponent<AdmobAdListener>().debug = false;
		Run("AdmobAdAgent OnPresentScreenInterstitial");
		listener.GetComponent<AdmobAdListener>().debug = true;
		listener.SetActive(false);
		Run("AdmobAdAgent OnReceiveAd");
		// With debug off, the interstitial event still reloads an ad but logs no Fired line. While
		// inactive, the listener logs nothing.
		Assert.Equal("AdmobAd loads the next interstitial", log.ToString().Trim());
		listener.SetActive(true);
		Run("AdmobAdAgent OnReceiveAd");
		Assert.Contains("OnReceiveAd() Fired.", log.ToString());
	}

	[Fact]
	public void MenuCameraTurnsTenDegreesASecond()
	{
		GameScene.Load("");
		// "wait 2" is 20 frames of 0.1 s, and Y is expected to turn by -10 for each second.
		Assert.Contains("| camera Y -20 |", Run("wait 2"));
	}

	[Fact]
	public void WaterTextureScrollsBySpeedASecond()
	{
		GameScene.Load("");
		// Speed (0.1, 0.05) times 2 s gives (0.2, 0.1), which State prints to three decimals.
		Assert.EndsWith("| water offset (0.2, 0.1)", Run("wait 2"));
	}
}
