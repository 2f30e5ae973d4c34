/*
 * Starts the eyelash border action when the Play1Control screen is free. It sets EyeAni's state to
 * 1, hides OJChid, disables this collider, marks the screen busy and clones EyelashBorderAction;
 * ActiveCollider returns EyeAni to state 0 and restores the rest.
 */
using UnityEngine;

public class EyelashBorderUI : MonoBehaviour {
	public GameObject EyelashBorderAction;
	public Play1Control ScreenCurrentControl;
	public GameObject OJChid;
	public Animator EyeAni;
	// Use this for initialization
	void Start () {	
		
	}
	
	void CreatAction ()
	{
		if (!ScreenCurrentControl.ItemIsUsing)
		{
			EyeAni.SetInteger("state",1);
			if (OJChid != null)
			{
				OJChid.SetActive(false);
			}
			collider2D.enabled = false;
			ScreenCurrentControl.SetUsing(true);
			GameObject clone = Instantiate(EyelashBorderAction, EyelashBorderAction.transform.position, Quaternion.identity) as GameObject;
			clone.SetActive(true);
		}
	}
	
	public void ActiveCollider ()
	{
		EyeAni.SetInteger("state",0);
		if (OJChid != null)
		{
			OJChid.SetActive(true);
		}
		ScreenCurrentControl.SetUsing(false);
		collider2D.enabled = true;
	}
}
