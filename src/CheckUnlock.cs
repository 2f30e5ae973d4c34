/*
 * Unlocks a level button when its saved UnlockLevel flag is 1, and passes the highlight animation
 * to another button.
 */
using UnityEngine;

public class CheckUnlock : MonoBehaviour {
public int level;
	// Use this for initialization
	  public Animator myAni;
 	 public Animator NextAni;
    public Animator FirstLevel;
	void Start () {
		if(PlayerPrefs.GetInt("UnlockLevel"+level)==1){
			GetComponent<Collider2D>().enabled = true;
		    GetComponent<SpriteRenderer>().color = Color.white;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void NextLevelEff(){
	
		 // An enabled collider on the next button, which Start on that button turns on when it is
		 // unlocked, sends the animation there; otherwise it goes back to FirstLevel.
		 if(NextAni.gameObject.GetComponent<Collider2D> ().enabled){
		 myAni.SetInteger("state",1);
         NextAni.enabled = true;
         NextAni.SetInteger("state",0);
		 
		}else {
		
		myAni.SetInteger("state",1);
	    FirstLevel.SetInteger("state",0);
		
		}
		
	} 
}
