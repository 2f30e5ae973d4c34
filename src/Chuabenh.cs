/*
 * While this trigger stays on the object named NameTarget, it fades and then destroys that object.
 * Once no object with that name remains, it plays the finish sound and effect and returns the
 * dragged item, and 1.1 s later it activates the next item.
 */
using UnityEngine;

public class Chuabenh : MonoBehaviour {
public string NameTarget;
public DrapItem myDrap;
public GameObject eff;
public ActiveToPlay NextItem;

public GetHelpWithName GetHelp;
private bool Check;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale == 0)
		{
		return;
		}
	if(Check==true){
	if(  GameObject.Find(NameTarget)==null){
		 
		if(GameObject.Find("BGScreen")!=null){
		GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
		}
		Instantiate(eff);
		myDrap.StopMove();
		myDrap.SetPosDefault_MoveEff(false);
		// Clearing Check before the Invoke lets the finish sequence run once, until a later
		// contact sets it again.
		Check = false;
	 
	Invoke("NextGr",1.1f);
	}
	}
	 
	}
	
	void NextGr(){
	if(NextItem !=null){
	NextItem.Active();
	}
	}
	
	 
	
	void OnTriggerStay2D(Collider2D other) 
    {        
                if(other.gameObject.name == NameTarget )
                    {
					Check = true;
					
					Color colorTmp = other.gameObject.GetComponent<SpriteRenderer>().color;                        
					// Alpha drops 0.03 for each contact step, so from 1 it first falls to 0.3 or
					// below after 24 steps (1 − 24×0.03 = 0.28).
					colorTmp = new Color(colorTmp.r, colorTmp.g, colorTmp.b, colorTmp.a - .03f);
					other.gameObject.GetComponent<SpriteRenderer>().color = colorTmp;
					 
					if(colorTmp.a <= .3f){
					// The rename makes GameObject.Find(NameTarget) stop matching this object
					// before the deferred Destroy takes effect.
					other.gameObject.name="Mun_done";
					GetHelp.FindHelp();
					
					Destroy(other.gameObject);
					}
                    
                    }
				 
    }
 
 
}
