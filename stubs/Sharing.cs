// Stand-in for the screenshot and Twitter share plugins: the events that the scripts subscribe to,
// and a share that prints the text and link being shared.
using System;

public static class ScreenshotManager {

	public static event Action ScreenshotFinishedSaving;
	public static event Action ImageFinishedSaving;
}

public static class ShareManager {

	public static void Share(string text, string url, string image, string language)
	{
		Console.WriteLine("Shared (" + language + "): " + text + " " + url);
	}
}
