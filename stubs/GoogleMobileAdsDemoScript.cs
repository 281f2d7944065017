// Stand-in for the Google Mobile Ads interstitial script: no ad is fetched; showing one prints a line.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial() => print("Ad: Google interstitial");
}
