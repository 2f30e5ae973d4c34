/*
 * Shows a level button as unlocked and clickable when its level is 1 or its saved UnlockLevel flag
 * is 1, and can pass the highlight animation to the next level button or back to the first one.
 */
using UnityEngine;

public class CheckActive : MonoBehaviour {
	public int level;
	public Animator ani_BT1; 
	public Animator ani_BTNext; 
	// Use this for initialization
	void Awake () {
		// GetInt returns 0 for a key that was never saved, so only level 1 passes without a saved
		// flag.
		if(PlayerPrefs.GetInt("UnlockLevel"+level)==1||level==1){
		GetComponent<SpriteRenderer>().color = Color.white;
		GetComponent<Collider2D>().enabled = true;
		}
	}
	

	
	
	private void FinishAnimation(){
		if (Time.timeScale == 0)
		{
		return;
		}
		GetComponent<Animator>().SetInteger("state",1);
		if(ani_BTNext.gameObject.collider2D.enabled){
		print ("next");
		ani_BTNext.enabled = true;
		ani_BTNext.SetInteger("state",0);
		}else{
		print ("reload");
		ani_BT1.SetInteger("state",0);
		}
	}
}
