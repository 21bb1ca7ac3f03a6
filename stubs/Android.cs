// Stand-in for the Android device plugins (Etcetera and AdMob): the gallery is a folder under
// persistentDataPath; alerts, the e-mail composer and ads are printed as the user would see them.
using System;
using System.IO;
using UnityEngine;

public static class EtceteraAndroid {

	public static bool saveImageToGallery(string pathToPhoto, string title)
	{
		string gallery = Path.Combine(Application.persistentDataPath, "gallery");
		try {
			Directory.CreateDirectory(gallery);
			File.Copy(pathToPhoto, Path.Combine(gallery, title + ".png"), true);
			return true;
		}
		catch (IOException) {
			return false;
		}
	}

	public static void showAlert(string title, string message, string positiveButton)
	{
		Console.WriteLine("Alert: " + title + " " + message + " [" + positiveButton + "]");
	}

	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML, string attachmentFilePath)
	{
		Console.WriteLine("E-mail to '" + toAddress + "', subject: " + subject);
		Console.WriteLine(text);
		Console.WriteLine("Attached: " + attachmentFilePath);
	}
}

public enum AdMobAndroidAd {
	smartBanner
}

public enum AdMobAdPlacement {
	BottomCenter
}

public static class AdMobAndroid {

	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Console.WriteLine("AdMob: " + type + " banner at " + placement);
	}

	public static void requestInterstital(string unitId)
	{
		Console.WriteLine("AdMob: interstitial requested for " + unitId);
	}
}
