// The start: plays the engine's part (the scene, the frame loop, button clicks) for src/ on stubs/.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the example's one scene and turns text commands into frames, ad callbacks or button
/// clicks. State reads back what the tests compare.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// These panels are listed in State, in this order, while active. GameObject.Find skips
	/// inactive objects, so a hidden panel drops out of the line.
	/// </summary>
	static readonly string[] panels = { "RateDialog", "MenuAdsPanel", "NoAdsPanel", "AnimCoin", "GameAdsPanel", "AnimMotor" };

	// Fields are set before Awake, as a scene sets them.
	public static void Load(string unityAdsId)
	{
		// Objects made inside the lambda are the scene's new objects. Scene.Load wakes them only
		// after the lambda returns, so every field set here is in place before any Awake.
		Scene.Load(() =>
		{
			var camera = new GameObject("Main Camera") { tag = "MainCamera" };
			camera.AddComponent<Camera>();
			camera.AddComponent<GameUI>();
			camera.AddComponent<MainMenu>();
			camera.AddComponent<Rotatecamera>();
			new GameObject("Ads").AddComponent<UnityAdsInit>().UnityAdsId = unityAdsId;
			new GameObject("AdmobListener").AddComponent<AdmobAdListener>();
			new GameObject("RateDialog").AddComponent<RateDialog>().packageName = "com.example.racing";
			var water = new GameObject("Water");
			water.AddComponent<Renderer>();
			water.AddComponent<ScrollTexture>().scrollSpeed = new Vector2(0.1f, 0.05f);
			var menu = new GameObject("MenuAds").AddComponent<AnimationMenu>();
			menu.AdsPanel = new GameObject("MenuAdsPanel");
			menu.NoAdsPanel = new GameObject("NoAdsPanel");
			menu.AnimCoin = new GameObject("AnimCoin");
			var game = new GameObject("GameAds").AddComponent<AnimationGame>();
			game.AdsPanel = new GameObject("GameAdsPanel");
			game.AnimMotor = new GameObject("AnimMotor");
			game.GiftTextObject = new GameObject("GiftText");
			game.GiftText = game.GiftTextObject.AddComponent<Text>();
			game.GiftTextObject.AddComponent<Animation>();
		});
	}

	// One command: "wait SECONDS", "OBJECT METHOD" (a button click) or "AdmobAdAgent EVENT [ERROR TEXT]".
	public static void Run(string line)
	{
		// Splits into at most three words, so an error text after the event name stays whole. For
		// example, "AdmobAdAgent OnFailedToReceiveAd no fill" gives "AdmobAdAgent",
		// "OnFailedToReceiveAd" and "no fill".
		string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		// An unknown field name gives null here, and the command then falls through to the later
		// branches.
		var callback = words.Length > 1 && words[0] == "AdmobAdAgent" ? typeof(AdmobAdAgent).GetField(words[1]) : null;
		var button = words.Length == 2 ? GameObject.Find(words[0]) : null;
		if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out float seconds))
		{
			// Each tenth of a second is one frame, so "wait 2" runs 20 frames. Math.Round rounds
			// halves to even, so "wait 0.25" runs 2 frames, not 3.
			for (int frame = 0; frame < Math.Round(seconds * 10); frame++)
				Scene.Frame(0.1f);
		}
		else if (callback != null)
		{
			// An Action<string> callback gets the third word as its error, or "" when there is
			// none. A plain Action gets no arguments. A field with no subscriber is null and
			// invokes nothing.
			bool withError = callback.FieldType == typeof(Action<string>);
			(callback.GetValue(null) as Delegate)?.DynamicInvoke(withError ? new object[] { words.Length > 2 ? words[2] : "" } : null);
		}
		else if (button != null)
			button.SendMessage(words[1]);
		else
			Console.WriteLine("unknown command (or a hidden object): " + line);
	}

	/// <summary>
	/// Needs the Water object and the MainCamera-tagged object to be active, since it reads their
	/// components without null checks.
	/// </summary>
	public static string State()
	{
		var offset = GameObject.Find("Water").GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
		// Rounding keeps float noise out of the text, so 20 steps that should sum to 0.2 print as
		// 0.2.
		return $"shown: {string.Join(" ", panels.Where(name => GameObject.Find(name) != null))} | timeScale {Time.timeScale} | volume {AudioListener.volume}"
			+ $" | totalPrize {Camera.main.GetComponent<GameUI>().totalPrize} | Money {PlayerPrefs.GetInt("Money", 0)}"
			+ $" | camera Y {MathF.Round(Camera.main.transform.eulerAngles.y, 2)} | water offset ({MathF.Round(offset.x, 3)}, {MathF.Round(offset.y, 3)})";
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		// The first argument is the Unity Ads game id. Without one, "" is passed, and the
		// Advertisement stub then never reports an ad as ready.
		GameScene.Load(args.Length > 0 ? args[0] : "");
		Console.WriteLine(GameScene.State());
		string line;
		// Reads until end of input, printing the state after the start and after each command.
		while ((line = Console.ReadLine()) != null)
		{
			GameScene.Run(line);
			Console.WriteLine(GameScene.State());
		}
	}
}
