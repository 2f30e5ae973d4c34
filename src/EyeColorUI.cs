/*
 * Launches the eye colour action when the Play1Control screen reports no item in use. It hides
 * OJChid, disables this collider, flags the screen busy and clones EyeColorAction at the
 * template's own position; ActiveCollider reverses these steps.
 */
using UnityEngine;

public class EyeColorUI : MonoBehaviour {

	public GameObject EyeColorAction;
	public Play1Control ScreenCurrentControl;
	public GameObject OJChid;
	// Use this for initialization
	void Start () {	
		
	}
	void CreatAction ()
	{		
		if (!ScreenCurrentControl.ItemIsUsing)
		{
			if (OJChid != null)
			{
				OJChid.SetActive(false);
			}
			collider2D.enabled = false;
			ScreenCurrentControl.SetUsing(true);
			GameObject clone = Instantiate(EyeColorAction, EyeColorAction.transform.position, Quaternion.identity) as GameObject;
			clone.SetActive(true);
		}
	}
	
	public void ActiveCollider ()
	{
		if (OJChid != null)
		{
			OJChid.SetActive(true);
		}
		ScreenCurrentControl.SetUsing(false);
		collider2D.enabled = true;
	}
}
