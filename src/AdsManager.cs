/*
 * Shows a Chartboost interstitial at the "Default" location when ShowChartboost is sent.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {

	void ShowChartboost()
	{
		Chartboost.showInterstitial("Default");
	}
}
