using UnityEngine;

/// <summary>
/// Stand-in for the game's in-house ads (an ad service): it only keeps the switches that
/// LoadRemotePolicy hands it.
/// </summary>
public class LoadXmlImage : MonoBehaviour {
	public string BannerStatus;
	public string AdMobStatus;
	public string ImageHeight;
	public string ImageWidth;

	public void ParseDataServer(string banner, string adMob) {
		BannerStatus = banner;
		AdMobStatus = adMob;
	}

	public void ParseDataServerEnd(string height, string width) {
		ImageHeight = height;
		ImageWidth = width;
	}
}
