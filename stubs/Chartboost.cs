// Stand-in for the Chartboost ad service: an interstitial is printed as the user would see it.
using System;

public static class Chartboost {

	public static void showInterstitial(string location)
	{
		Console.WriteLine("Chartboost: interstitial shown at " + location);
	}
}
