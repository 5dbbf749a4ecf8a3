// Stand-in for the ads bridge, found by the object name AdsHandlerFromJSToC: it shows no ad.
using UnityEngine;

public class AdsHandlerFromJSToC : MonoBehaviour
{
	void showAds()
	{
		Debug.Log("Ads: none shown");
	}
}
