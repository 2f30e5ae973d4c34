/*
 * Reads caseToUse, loadTime and showTime from LoadRemotePolicy, runs one of three loading flows,
 * then loads the Play scene chosen by PlayerPrefs "Scene". Case 1 hides the canvas, may show an
 * interstitial, then animates and counts seconds up to loadTime. Case 2 animates at once and
 * offers an interstitial each second from showTime on. Case 3 hides the canvas and leaves
 * immediately. Interstitials are offered only while fewer than four have been shown.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	private GameObject canvasPause;
	int loadTime=5;
	int showTime=2;
	int caseToUse=2;
	
	int timeSpend=-1;
	// Use this for initialization

	void Start () {
		MyAdsManager.HideBanner();

		loadTime=GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().loadTime;
		showTime=GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().showTime;
		caseToUse=GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().caseToUse;

		GameObject.Find("ImageLoad").GetComponent<Animator>().enabled=false;

		// Any caseToUse other than 1 to 3 runs no flow, so no scene is loaded.
		switch(caseToUse)
		{
		case 1:
			timeSpend=0;
			docase1();
			break;
		case 2:
			timeSpend=-1;
			docase2();
			break;
		case 3:
			timeSpend=-1;
			docase3();
			break;
		}
		
	}

	void loadingCase()
	{
		timeSpend++;
		Debug.Log("timer "+timeSpend);
		
		if(timeSpend>=loadTime)
		{
			CancelInvoke();
			Next();
		}
	}

	public void startCaseone()
	{
		canvasPause.SetActive(true);
		
		// Speed is 2 divided by loadTime, which gives 0.4 for loadTime 5, so a longer load plays
		// the animation slower.
		float animationSpeed = 2 / (float)loadTime;
		Debug.Log("animationSpeed "+animationSpeed);
		
		GameObject.Find("ImageLoad").GetComponent<Animator>().speed=animationSpeed;
		GameObject.Find("ImageLoad").GetComponent<Animator>().enabled=true;
		
		InvokeRepeating("loadingCase", 1f, 1f);
	}
	
	void docase1()
	{
		canvasPause= GameObject.Find("Canvas");
		canvasPause.SetActive(false);
		if(MyAdsManager.GetNumAdsShow()<4)
		{
			Debug.Log("MyAdsManager.interstitial.IsLoaded()  "+MyAdsManager.interstitial.IsLoaded());
			if(MyAdsManager.interstitial.IsLoaded())
			{
				// With an ad ready, counting starts half a second after the ad is shown.
				Invoke("startCaseone",0.5f);
				MyAdsManager.ShowInterStitial();
			}
			else
				startCaseone();
		}
		else
		{
			
			startCaseone();
		}

		
	}
	
	void docase2()
	{
		float animationSpeed = 2 / (float)loadTime;
		GameObject.Find("ImageLoad").GetComponent<Animator>().speed=animationSpeed;
		GameObject.Find("ImageLoad").GetComponent<Animator>().enabled=true;
		// The first count runs at once, moving timeSpend from -1 to 0, so with loadTime 5 Next
		// runs on the fifth repeat.
		doLoadingCount();
		if(loadTime==0)
		{
			if(MyAdsManager.GetNumAdsShow()<4)
			{
				if(MyAdsManager.interstitial.IsLoaded())
				{
					CancelInvoke();
					MyAdsManager.ShowInterStitial();
				}
				else
				{
					Next();
				}
			}
			else
			{
				Next();
			}
		}
		else
		{
		
			InvokeRepeating("doLoadingCount", 1f, 1f);
		}
	}

	void docase3()
	{
	
		GameObject.Find("Canvas").SetActive(false);
		if(MyAdsManager.GetNumAdsShow()<4)
		{
			if(MyAdsManager.interstitial.IsLoaded())
			{
				MyAdsManager.ShowInterStitial();
			}
		}
		Next();
	}

	void ShowInterStitial()
	{

		if(MyAdsManager.GetNumAdsShow()<4)
		if(MyAdsManager.interstitial.IsLoaded())
		{
		
			CancelInvoke();
			Next();
			MyAdsManager.ShowInterStitial();
		}
	}
	// Update is called once per frame
	void Update () {

	}

	void doLoadingCount()
	{
		timeSpend++;
		if(timeSpend>=loadTime)
		{
			Debug.Log("Done Loading");
			CancelInvoke();
			Next();			
		}
			
		// Once timeSpend reaches showTime, each second retries the interstitial. When one shows,
		// counting stops and the next scene loads.
		if(timeSpend>=showTime)
		{
			ShowInterStitial();
		}
		
	}
	
	public void Next()
	{
		// Scene values 0 to 8 map to Play0 to Play8, and any other value loads nothing.
		if(PlayerPrefs.GetInt("Scene")==0)
		{
			Application.LoadLevel("Play0");
		}
		else if(PlayerPrefs.GetInt("Scene")==1)
		{
			Application.LoadLevel("Play1");
		}
		else if(PlayerPrefs.GetInt("Scene")==2)
		{
			Application.LoadLevel("Play2");
		}
		else if(PlayerPrefs.GetInt("Scene")==3)
		{
			Application.LoadLevel("Play3");
		}
		else if(PlayerPrefs.GetInt("Scene")==4)
		{
			Application.LoadLevel("Play4");
		}
		else if(PlayerPrefs.GetInt("Scene")==5)
		{
			Application.LoadLevel("Play5");
		}
		else if(PlayerPrefs.GetInt("Scene")==6)
		{
			Application.LoadLevel("Play6");
		}
		else if(PlayerPrefs.GetInt("Scene")==7)
		{
			Application.LoadLevel("Play7");
		}
		else if(PlayerPrefs.GetInt("Scene")==8)
		{
			Application.LoadLevel("Play8");
		}
	}

	void OnDestroy()
	{
	}
}
