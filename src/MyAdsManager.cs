/*
 * Holds one banner and one interstitial in static fields shared by every instance. The first Awake
 * creates and loads both, and later instances skip that. The static Show and Hide methods do
 * nothing in the editor. Each shown interstitial counts toward a limit of four, and closing one
 * replaces it with a newly loading ad.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class MyAdsManager : MonoBehaviour {
	private static BannerView bannerView;
	
	//BANNER
	static string BANNERID="ca-app-pub-0000000000000000/0000000000";
	
	//INTERSTITIAL
	static string INTERSTITIALID="ca-app-pub-0000000000000000/0000000001";
	
	
	private static AdRequest request;
	public static InterstitialAd interstitial;
	private static int numAdsShow=0;
	public static bool firstPlay;
	private static bool created=false;
	public static string myURL="market://search?q=pub:Sample+Studio";

	public static int GetNumAdsShow()
	{
		return numAdsShow;
	}

	public static void ShowMoreGame()
	{
		Application.OpenURL(myURL);
	}
	
	void Awake()
	{
		// Because bannerView is static, it stays set across instances, so only the first Awake
		// builds the ads.
		if(bannerView!=null)
		return;
		
		bannerView = new BannerView(BANNERID, AdSize.SmartBanner, AdPosition.Top);
		
		
		request = new AdRequest.Builder().Build();
		
		bannerView.LoadAd(request);        
		
		//INTERSTITIAL
		interstitial = new InterstitialAd(INTERSTITIALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}
	
	// Use this for initialization
	void Start () {
		
		HideBanner();
	}
	
	void NextScreen()
	{
		Application.LoadLevel("Home");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public static void ShowBanner()
	{ 
		if(Application.isEditor)
		return;
		bannerView.Show();
	}
	
	public static void HideBanner()
	{ 
		if(Application.isEditor)
		return;
		bannerView.Hide();
	}
	
	public static void ShowInterStitial()
	{
	
		if(Application.isEditor)
		return;
		if(numAdsShow<4)
		if (interstitial.IsLoaded())
		{
			numAdsShow++;
			interstitial.Show();
		}
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		// The closed ad is destroyed and replaced by a new, loading one that gets this same
		// handler.
		interstitial.Destroy();
		interstitial = new InterstitialAd(INTERSTITIALID);
		
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.LoadAd(new AdRequest.Builder().Build());
		Debug.Log("close called");
	}
	
	private void OnDestroy()
	{
		if(Application.isEditor)
		return;
	}
}
