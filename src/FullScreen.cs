/*
 * Forces the main camera to a 5:3 aspect, makes every UI raycaster treat all 2D and 3D objects as
 * blockers, and shows or hides the banner by EnableBanner. Escape closes the first open popup in a
 * fixed order, and only when none is open toggles the quit dialog, which pauses audio and time
 * while shown.
 */
using UnityEngine;
using UnityEngine.UI;
public class FullScreen : MonoBehaviour {

	public GameObject DialogQuit;
	
	private GraphicRaycaster[] raycasters;
	// Use this for initialization
	//FIXED SCREEN
	public bool EnableBanner;
	void Start () {
		
		GameObject.Find("Main Camera").GetComponent<Camera>().aspect=5.0f/3;
		
		raycasters = FindObjectsOfType(typeof(GraphicRaycaster)) as GraphicRaycaster[];
		if (raycasters != null)
		{

			foreach (GraphicRaycaster g in raycasters) {
				g.blockingObjects = GraphicRaycaster.BlockingObjects.All;
			}
		}

		if(EnableBanner)
			MyAdsManager.ShowBanner();
		else MyAdsManager.HideBanner();
	}
		// Update is called once per frame
	void Update () {				
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Each branch returns after closing one popup, so one Escape press closes at most one
			// layer.
			if(GameObject.Find("TermOfUse2")!=null&&GameObject.Find("TermOfUse2").activeSelf)
			{
				GameObject.Find("TermOfUse2").GetComponent<TermOfUse>().ClosePopup(); return;
			}
			
			if(GameObject.Find("TermOfUse1")!=null&&GameObject.Find("TermOfUse1").activeSelf)
			{
				GameObject.Find("TermOfUse1").GetComponent<TermOfUse>().ClosePopup(); return;
			}
			
			if(GameObject.Find("xmlTems")!=null&&GameObject.Find("xmlTems").activeSelf)
			{
				GameObject.Find("xmlTems").SetActive(false); return;
			}
			
			if(DialogQuit!=null)
			{		
				showQuitDialog();
			}
		}
	}

		
		
	public void showQuitDialog()
	{
		if(!DialogQuit.activeInHierarchy)
		{
			AudioListener.pause=true;
			// Other scripts here skip input while Time.timeScale is 0.
			Time.timeScale=0;
			if(EnableBanner)
				MyAdsManager.HideBanner();
			DialogQuit.SetActive(true);
		}
		else
		{
			AudioListener.pause=false;
			Time.timeScale=1;
			if(EnableBanner)
				MyAdsManager.ShowBanner();
			DialogQuit.SetActive(false);
		}
	}

}
