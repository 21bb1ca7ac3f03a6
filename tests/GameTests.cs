/*
 * Tests the dress-up scripts through the example's scene: Load rebuilds it, Send delivers a
 * message to an object found by name as a button would, and the asserts read sprites, active
 * objects and captured console output, while console input answers the Facebook login prompt. The
 * stubs keep the scene, screen size and login in statics, so the assembly attribute stops parallel
 * runs and Load resets that state. Deriving from GameComplete lets Load reach the inherited
 * instance member.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests : GameComplete {

	private readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Loads the example's scene as the program does, with input for the Facebook login dialog.
	/// </summary>
	private void Load(string input = "", int width = 768, int height = 1024)
	{
		// The input answers FB.Login prompts line by line; once it runs out, ReadLine gives null
		// and the stub reports an error.
		Console.SetIn(new StringReader(input));
		Console.SetOut(output);
		Screen.width = width;
		Screen.height = height;
		// A new temporary folder per test, so no saved picture comes from another test.
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Application.levelBuilder = Scene.Build;
		FB.Logout();
		// Set before LoadLevel, because Start runs inside that call.
		instance = 0;
		Application.LoadLevel(0);
	}

	private static void Send(string target, string message)
	{
		// Find returns null for an inactive or missing object, so sending to one throws and fails
		// the test.
		GameObject.Find(target).SendMessage(message);
	}

	private static string Shown(string part)
	{
		SpriteRenderer renderer = GameObject.Find(part).GetComponent<SpriteRenderer>();
		// Gives the sprite name, or "hidden" when the renderer is off; the part itself must be
		// active.
		return renderer.enabled ? renderer.sprite.name : "hidden";
	}

	private int Count(string text)
	{
		// Splitting gives one more piece than there are matches: "a x b x" split on "x" gives 3
		// pieces, so the count is 2.
		return output.ToString().Split(text).Length - 1;
	}

	private static bool CameraOn()
	{
		return GameObject.Find("GameComplete").GetComponent<Camera>().enabled;
	}

	[Theory]
	[InlineData("OnChangeHair", "Hair", "hair2 hair3 hair4 hair5 hair1")]
	[InlineData("OnChangeSpacs", "Spacs", "glasses2 glasses3 glasses4 glasses5 hidden glasses1")]
	[InlineData("OnChangeShirt", "Shirt", "shirt2 shirt3 shirt4 shirt1")]
	[InlineData("OnChangePant", "Pant", "pant2 pant3 pant4 pant1")]
	[InlineData("OnChangeShoes", "Shoes", "shoes2 shoes3 shoes4 shoes5 shoes6 shoes1")]
	[InlineData("OnChangeHat", "Hat", "hat2 hat3 hat4 hat1")]
	[InlineData("OnChangeWeather", "Window_Weather", "weather2 weather3 weather4 weather1")]
	[InlineData("OnChangeBag", "bag", "bag2 hidden bag1")]
	public void EachPressShowsTheNextChoiceAndWrapsToTheFirst(string message, string part, string shown)
	{
		Load();
		// Each word is what the part shows after one more press; the last is the first sprite
		// again, as with bag2, hidden, bag1.
		foreach (string expected in shown.Split(' ')) {
			Send("Gamemanager", message);
			Assert.Equal(expected, Shown(part));
		}
	}

	[Fact]
	public void HairTakesTheHatOffAndHatShowsBoth()
	{
		Load();
		Send("Gamemanager", "OnChangeHair");
		// A hair press makes the Hat object inactive, so Find gives null; a hat press brings it
		// back without undoing hair2.
		Assert.Null(GameObject.Find("Hat"));
		Send("Gamemanager", "OnChangeHat");
		Assert.Equal("hair2", Shown("Hair"));
		Assert.Equal("hat2", Shown("Hat"));
	}

	[Fact]
	public void CompleteShowsTheFinishControlsAndTheFirstWeather()
	{
		Load();
		Send("Gamemanager", "OnComplete");
		Assert.Null(GameObject.Find("HairButton"));
		Assert.Null(GameObject.Find("CompleteTitle"));
		Assert.NotNull(GameObject.Find("SaveButton"));
		Assert.Equal("background1", Shown("BackgroundScreen"));
		Assert.NotNull(GameObject.Find("Particles3"));
		Vector3 position = GameObject.Find("Gamemanager").transform.localPosition;
		// Vector3 has no Equals of its own here, so the struct's default compares x, y and z, and
		// the floats must match exactly.
		Assert.Equal(new Vector3(-318.4762f, -50, 0), position);
	}

	[Fact]
	public void CompleteKeepsTheFourthWeatherAfterTheCounterWraps()
	{
		Load();
		for (int i = 0; i < 3; i++)
			Send("Gamemanager", "OnChangeWeather");
		Send("Gamemanager", "OnComplete");
		Assert.Equal("background4", Shown("BackgroundScreen"));
		Assert.NotNull(GameObject.Find("Particles2"));
		Assert.Null(GameObject.Find("Particles3"));
	}

	[Theory]
	[InlineData(1080, 1920, 0.86445f)]
	[InlineData(768, 1024, 1.13f)]
	[InlineData(1000, 1000, 1.017f)]
	public void BackgroundFitsTheScreenRatio(int width, int height, float scale)
	{
		Load("", width, height);
		Assert.Equal(scale, GameObject.Find("BackGround").transform.localScale.x);
	}

	[Fact]
	public void SoundsPlayAndStop()
	{
		Load();
		Send("Soundmanager", "PlaybackgroundSound");
		Send("Soundmanager", "StopSound");
		Send("Soundmanager", "PlayCaptureSound");
		Assert.EndsWith("BackgroundSound plays\nSound: BackgroundSound stops\nSound: CaptureSound plays\n", output.ToString());
	}

	[Fact]
	public void StartInitialisesFacebookHidesTheShareSheetAndShowsAds()
	{
		Load();
		// Load itself runs Start, so the Facebook init, the hidden ShareSheet and both ads are
		// checked without sending any message.
		Assert.Equal(1, Count("FB.Init completed"));
		Assert.Null(GameObject.Find("ShareSheet"));
		Assert.Contains("smartBanner banner at BottomCenter", output.ToString());
		Assert.Contains("interstitial requested", output.ToString());
	}

	[Fact]
	public void RestartReloadsTheSceneWithoutInitialisingFacebookAgain()
	{
		Load();
		Send("Gamemanager", "OnChangeHair");
		Send("GameComplete", "Restart");
		Assert.Equal("hair1", Shown("Hair"));
		// Restart reloads the level, so Start runs again: a second interstitial request, yet
		// Facebook is initialised only once.
		Assert.Equal(2, Count("interstitial requested"));
		Assert.Equal(1, Count("FB.Init completed"));
	}

	[Fact]
	public void SavedEventsAfterRestartReachOnlyTheReloadedScene()
	{
		Load();
		// The old camera is kept; with both cameras off, the saved events are raised through their
		// private backing fields, and only the reloaded camera may come back on.
		Camera old = GameObject.Find("GameComplete").GetComponent<Camera>();
		Send("GameComplete", "Restart");
		old.enabled = false;
		GameObject.Find("GameComplete").GetComponent<Camera>().enabled = false;
		// GetValue gives null for an event without handlers, and invoking that throws, so each
		// event needs a subscriber here.
		foreach (string saved in new[] { "ScreenshotFinishedSaving", "ImageFinishedSaving" })
			((Action)typeof(ScreenshotManager).GetField(saved, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))();
		Assert.False(old.enabled);
		Assert.True(CameraOn());
	}

	[Fact]
	public void SaveScreenshotWritesThePictureAndCopiesItToTheGallery()
	{
		Load("", 60, 80);
		Send("GameComplete", "SaveScreenshot");
		byte[] png = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "myImage.png"));
		// A PNG holds its width and height as big-endian 32-bit values at bytes 16 and 20, inside
		// the IHDR chunk.
		Assert.Equal(60, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
		Assert.Equal(80, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
		Assert.Equal(png, File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "gallery", "Kidimage.png")));
		Assert.Contains("CaptureSound plays\ndid save to gallery: True\nAlert:  Image saved!", output.ToString());
		Assert.True(CameraOn());
	}

	[Fact]
	public void ShareShowsTheShareSheetAndDismissHidesIt()
	{
		Load();
		Send("GameComplete", "Share");
		Assert.NotNull(GameObject.Find("ShareSheet"));
		Send("GameComplete", "Dismiss");
		Assert.Null(GameObject.Find("ShareSheet"));
	}

	[Fact]
	public void FacebookShareLogsInPostsAndAsksAgainAfterLogout()
	{
		// One "y" answers the only prompt: the second share reuses the login, and after logout the
		// prompt meets end of input, fails and posts nothing.
		Load("y\n");
		Send("GameComplete", "ShareOnfacebook");
		Assert.Contains("publish_actions", output.ToString());
		Assert.Contains("POST me/photos: Check out the custom charcter", output.ToString());
		Assert.Contains("image: InteractiveConsole.png", output.ToString());
		Assert.True(CameraOn());
		Send("GameComplete", "ShareOnfacebook");
		Assert.Equal(1, Count("log in?"));
		Assert.Equal(2, Count("Status posted!"));
		Send("GameComplete", "CallFBLogout");
		Send("GameComplete", "ShareOnfacebook");
		Assert.Equal(2, Count("log in?"));
		Assert.Equal(2, Count("Status posted!"));
	}

	[Theory]
	[InlineData("n\n", "Login cancelled by Player")]
	[InlineData("", "Error Response:")]
	public void FacebookLoginCancelledOrFailedPostsNothing(string answer, string response)
	{
		Load(answer);
		Send("GameComplete", "ShareOnfacebook");
		GameComplete finish = GameObject.Find("GameComplete").GetComponent<GameComplete>();
		// lastResponse is private, so it is read by reflection: "n" yields a cancel, while empty
		// input makes ReadLine null and the stub reports an error.
		Assert.StartsWith(response, (string)typeof(GameComplete).GetField("lastResponse", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(finish));
		Assert.Equal(0, Count("me/photos"));
		Assert.True(CameraOn());
	}

	[Fact]
	public void TwitterSharesTheTextAndLink()
	{
		Load();
		Send("GameComplete", "ShareOnTwitter");
		Assert.Contains("CaptureSound plays\nShared (en): Check out the custom charcter I created with this app. https://play.google.com/store/apps/details?id=com.ralvemex.dressup", output.ToString());
	}

	[Fact]
	public void SendEmailAttachesThePicture()
	{
		Load();
		Send("GameComplete", "SendEmail");
		Assert.Contains("CaptureSound plays\nE-mail to '', subject: Kids DressUp", output.ToString());
		Assert.Contains("Attached: " + Path.Combine(Application.persistentDataPath, "myImage.png"), output.ToString());
		Assert.True(CameraOn());
	}

	[Fact]
	public void LaunchAddShowsTheChartboostInterstitial()
	{
		Load();
		Send("GameComplete", "LaunchAdd");
		Assert.Contains("Chartboost: interstitial shown", output.ToString());
	}
}
