using UnityEngine;

/// <summary>
/// Stand-in for the game's in-house ads (an ad service): it only keeps the switches that
/// LoadRemotePolicy hands it.
/// </summary>
public class LoadAdsInApp : MonoBehaviour {
	public string AdOpenStatus;
	public string FullAdsStatus;
	public string AdOpenEnd;
	public string FullAdsEnd;

	public void ParseDataServer(string adOpen, string fullAds) {
		AdOpenStatus = adOpen;
		FullAdsStatus = fullAds;
	}

	public void ParseDataServerEnd(string adOpen, string fullAds) {
		AdOpenEnd = adOpen;
		FullAdsEnd = fullAds;
	}
}
