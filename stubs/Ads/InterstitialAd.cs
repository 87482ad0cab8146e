// Stand-in for the interstitial ad network: the IntAds object of every scene holds it, and it only
// says that an ad would show.
using UnityEngine;

public class InterstitialAd : MonoBehaviour
{
	public void ShowInterstitial()
	{
		Engine.Print("ad interstitial");
	}
}
