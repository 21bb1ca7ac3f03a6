/*
 * Handles sharing and restarting for a scene. It shows or hides a share panel and captures the
 * screen to PNG for the gallery, an email composer or a photo post through the FB SDK. Each
 * capture disables cam, waits for the end of the frame, reads the screen and then re-enables cam.
 * FB.Init runs once per process via a static counter, and posting waits for login when needed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class GameComplete : MonoBehaviour {

	/// <summary>
	/// Counts Start calls across all instances and scene reloads and is never decremented, so only
	/// the first instance (value 1) calls FB.Init.
	/// </summary>
	protected static int instance = 0;

	public GameObject ShareSheet;
	public Camera cam; 
	protected string lastResponse = string.Empty;

	// Use this for initialization
	void Start () {

		instance++;
		
		if (instance < 2)
		{
			CallFBInit();	
		}

		ShareSheet.SetActive(false);
		// These are static events; OnDestroy removes the handlers so a reloaded scene does not
		// leave them pointing at the destroyed component.
		ScreenshotManager.ScreenshotFinishedSaving += ScreenshotSaved;
		ScreenshotManager.ImageFinishedSaving += ImageSaved;

		AdMobAndroid.createBanner(AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
		AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnDestroy()
	{
		ScreenshotManager.ScreenshotFinishedSaving -= ScreenshotSaved;
		ScreenshotManager.ImageFinishedSaving -= ImageSaved;
	}

	void  Restart()
	{
		// Reloading destroys this object, which runs OnDestroy, and the new instance's Start sees
		// the counter already past 1.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	void SaveScreenshot()
	{
		// Disabling cam before the coroutine's end-of-frame wait means the captured frame is
		// rendered without that camera; the coroutine turns it back on.
		cam.enabled = false;
		GameObject.Find("Soundmanager").GetComponent<Soundmanager>().PlayCaptureSound();	
		StartCoroutine(this.saveScreenshotToSDCard(delegate( string path ) {
			bool didSave = EtceteraAndroid.saveImageToGallery(path,"Kidimage");
			Debug.Log( "did save to gallery: " + didSave );
			
			EtceteraAndroid.showAlert( string.Empty, "Image saved!", "OK" );
			
		} ) );
	}
	
	
	
	void Share()
	{
			ShareSheet.SetActive(true);
	}
	
	
	void ShareOnfacebook()
	{
		GameObject.Find("Soundmanager").GetComponent<Soundmanager>().PlayCaptureSound();

		// When the player is logged out, the capture is left to LoginCallback, which starts it
		// only after a successful login.
		if (FB.IsLoggedIn)
		{
			cam.enabled = false;
			StartCoroutine(TakeScreenshot());
		}
		else
		{
			CallFBLogin();
		}
		
		
	}
	
	void ShareOnTwitter()
	{
		GameObject.Find("Soundmanager").GetComponent<Soundmanager>().PlayCaptureSound();

		ShareManager.Share("Check out the custom charcter I created with this app.","https://play.google.com/store/apps/details?id=com.ralvemex.dressup",string.Empty,"en");
		
	}
	
	public void Twitterresponce()
	{
		cam.enabled = true;
	}
	
	void ScreenshotSaved()
	{
		cam.enabled = true;
		Debug.Log("screenshot finished saving");
	}

	void ImageSaved()
	{
		cam.enabled = true;
		Debug.Log(" finished saving");
	}
	
	void Dismiss()
	{
			ShareSheet.SetActive(false);
	}
	
	void SendEmail()
	{
		GameObject.Find("Soundmanager").GetComponent<Soundmanager>().PlayCaptureSound();
		cam.enabled = false;
		StartCoroutine(this.saveScreenshotToSDCard(delegate( string path ) {
			EtceteraAndroid.showEmailComposer( string.Empty,
			                                 "Kids DressUp", 
			                                  "Check out the custom charcter I created with this app. \n https://play.google.com/store/apps/details?id=com.ralvemex.dressup", 
			                                  true,
			                                  path );
			
		} ) );
		
	}
	
	private IEnumerator saveScreenshotToSDCard( Action<string> completionHandler )
	{
		yield return new WaitForEndOfFrame();
		
		// Reads the whole screen as RGB24, encodes it to PNG and frees the texture before writing;
		// the file name is fixed, so each capture overwrites the last one.
		var tex = new Texture2D( Screen.width, Screen.height, TextureFormat.RGB24, false );
		tex.ReadPixels( new Rect( 0, 0, Screen.width, Screen.height ), 0, 0, false );
		var bytes = tex.EncodeToPNG();
		UnityEngine.Object.Destroy( tex );
		
		var path = Path.Combine( Application.persistentDataPath, "myImage.png" );
		File.WriteAllBytes( path, bytes );
		
		// The handler gets a path to a file that is already written, and cam comes back only after
		// the handler returns.
		completionHandler( path );
		cam.enabled = true;
	}
	
	
	void CallFBInit()
	{
		FB.Init(OnInitComplete, OnHideUnity);
	}
	
	void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
	}
	
	void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}
	
	void CallFBLogin()
	{
		FB.Login("publish_actions", LoginCallback);
	}
	
	void LoginCallback(FBResult result)
	{
		// A non-null error is reported first; no error while still logged out counts as a cancel;
		// otherwise the capture-and-post flow starts.
		if (result.Error != null)
			lastResponse = "Error Response:\n" + result.Error;
		else if(!FB.IsLoggedIn)
		{
			lastResponse = "Login cancelled by Player";
		}
		else
		{
			cam.enabled = false;
			StartCoroutine(TakeScreenshot());
			lastResponse = "Login was successful!";
		}
	}
	
	
	void CallFBLogout()
	{
		FB.Logout();
	}
	
	
	void Callback(FBResult result)
	{
		// Result of the photo post; the success alert shows only when Error is null or empty.
		if (!string.IsNullOrEmpty(result.Error))
			lastResponse = "Error Response:\n" + result.Error;
		else
		{
			EtceteraAndroid.showAlert( string.Empty, "Status posted!", "OK" );
			lastResponse = "Success Response:\n";
		}
	}
	
	
	IEnumerator TakeScreenshot()
	{
		// Same end-of-frame capture as saveScreenshotToSDCard, but the PNG goes out as a multipart
		// form to me/photos instead of to a file.
		yield return new WaitForEndOfFrame();
		
		var width = Screen.width;
		var height = Screen.height;
		var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		
		byte[] screenshot = tex.EncodeToPNG();
		
		var wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
		wwwForm.AddField("message", "Check out the custom charcter I created with this app. https://play.google.com/store/apps/details?id=com.ralvemex.dressup");
		
		FB.API("me/photos", HttpMethod.POST, Callback, wwwForm);
		// cam comes back as soon as the request is issued, not when Callback runs.
		cam.enabled = true;
		
	}
	
	void LaunchAdd()
	{
		// Needs a scene object named AdsManager; the method it reaches is picked by name through
		// SendMessage.
		GameObject.Find("AdsManager").SendMessage("ShowChartboost");
	}
	
		
}
