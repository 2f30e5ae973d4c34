/*
 * Spawns an eye clone at this object's position and sends it to its target, but only while the
 * Play1Control screen has no item in use. ActiveCollider, called from EyeMove when the clone
 * lands, frees the screen and this collider again.
 */
using UnityEngine;

public class EyeUI : MonoBehaviour {
	
	public GameObject EyeActionEff;
	public Play1Control ScreenCurrentControl;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void CreatEff ()
	{
		if (!ScreenCurrentControl.ItemIsUsing)
		{
			collider2D.enabled = false;
			ScreenCurrentControl.SetUsing(true);
			EyeActionEff.GetComponent<ItemManager>().AutoChange();
			GameObject clone = Instantiate(EyeActionEff, transform.position, Quaternion.identity) as GameObject;
			clone.SetActive(true);
			clone.GetComponent<EyeMove>().MoveToTarget ();
		}	
	}
	
	public void ActiveCollider ()
	{
		ScreenCurrentControl.SetUsing(false);
		collider2D.enabled = true;
	}
}
