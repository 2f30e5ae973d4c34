/*
 * Downloads two pipe-separated key=value records and passes their values to LoadXmlImage and
 * LoadAdsInApp on LoadAdsApp. It keeps loadTime, showTime, caseToUse and two toggles for Loading
 * to read. The object survives scene loads, and a failed request leaves the defaults in place.
 */
using UnityEngine;
using System.Collections;

public class LoadRemotePolicy : MonoBehaviour {
	
	public enum ParentsControl{
		Off = 0,
		On = 1,
		
	}
	
	public enum PolicyControl{
		Off = 0,
		On = 1,
		
	}
	
	public string LinkServer;
	public string LinkServerForEnd;
	// Use this for initialization
	public ParentsControl BtPrivacyShow;
	public int loadTime=5;
	public int showTime=2;
	public int caseToUse=2;
	public PolicyControl PolicyShow = PolicyControl.On;
	bool CountTime=false;

	void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

	void Start () {
		RequestFromServer();
		// CancelInvoke in delayEndDownload stops the repeat after its first run. The second
		// request therefore fires once at three seconds, whether or not the first has finished.
		InvokeRepeating("delayEndDownload", 3f, 3f);
	}	

	void delayEndDownload() 
	{
		CancelInvoke ();
		RequestFromServer2();
		Debug.Log("DOWNLOAD END");
	}

	public void RequestFromServer2()
	{
		WWW www = new WWW(this.LinkServerForEnd);
		StartCoroutine(WaitForRequestData2(www));
	}

	private IEnumerator WaitForRequestData2(WWW www)
	{
		yield return www;
		if(www.error == null)
		{
			ParseDataServerEnd(www.text);
		}
	}
	
	void ParseDataServerEnd(string data)
	{		
		// Expects at least four fields, each read as the text after its first '='. Fields 0 and 1
		// go to LoadAdsInApp, and fields 2 and 3 go to LoadXmlImage, passed height first.
		string[] fields=data.Split('|');
			
		string[] tmpWidth=fields[2].Split('=');
		string[] tmpHeight=fields[3].Split('=');
			
		GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>().ParseDataServerEnd(tmpHeight[1],tmpWidth[1]);
			
		string[] tmpAdOpen=fields[0].Split('=');
		string[] tmpAdFull=fields[1].Split('=');
			
		GameObject.Find("LoadAdsApp").GetComponent<LoadAdsInApp>().ParseDataServerEnd(tmpAdOpen[1],tmpAdFull[1]);			
	}
	
	public void RequestFromServer()
	{
		WWW www = new WWW(this.LinkServer);
		StartCoroutine(WaitForRequestData(www));
	}

	private IEnumerator WaitForRequestData(WWW www)
	{
		yield return www;
		if(www.error == null)
		{
			ParseDataServer(www.text);
		}
	}
	
	/// <summary>
	/// Field names are not checked, only positions. For a=on|b=off|c=1|d=5|e=2|..., caseToUse is 1,
	/// loadTime 5 and showTime 2. Nine fields are expected, and int.Parse throws on non-numeric
	/// text.
	/// </summary>
	void ParseDataServer(string data)
	{		
			string[] fields=data.Split('|');
			
			string[] tmpParentsEnable=fields[0].Split('=');
			string[] tmpPolicyEnable=fields[1].Split('=');
			
			string[] tmpLoadingCase=fields[2].Split('=');
			string[] tmpLoadingTime=fields[3].Split('=');
			string[] tmpShowTime=fields[4].Split('=');
			
			caseToUse=int.Parse(tmpLoadingCase[1]);
			loadTime=int.Parse(tmpLoadingTime[1]);
			showTime=int.Parse(tmpShowTime[1]);
			
			string[] tmpAdMobStt=fields[7].Split('=');
			string[] tmpBannerStt=fields[8].Split('=');
			
			GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>().ParseDataServer(tmpBannerStt[1],tmpAdMobStt[1]);
			
			string[] tmpAdOpenStt=fields[5].Split('=');
			string[] tmpFullAdsStt=fields[6].Split('=');
			
			GameObject.Find("LoadAdsApp").GetComponent<LoadAdsInApp>().ParseDataServer(tmpAdOpenStt[1],tmpFullAdsStt[1]);

			// Any value other than exactly "on" turns the toggle off.
			if(tmpParentsEnable[1].Equals("on"))
			{
				BtPrivacyShow=ParentsControl.On;
			}
			else
			{
				BtPrivacyShow=ParentsControl.Off;
			}
			
			if(tmpPolicyEnable[1].Equals("on"))
			{
				PolicyShow=PolicyControl.On;
			}
			else
			{
				PolicyShow=PolicyControl.Off;
			}
			
			
	}

	// Update is called once per frame
	void Update () {
		
	}
}
