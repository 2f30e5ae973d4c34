/*
 * While this trigger stays on the object named NameTarget, it plays a clearing sound, spawns an
 * effect at most once per second, and fades the object until it is destroyed. Once no object with
 * that name is found, it plays the finish effect and sound and returns the parent's dragged item.
 * After 1 s it activates the next item.
 */
using UnityEngine;

public class ClearTocroi : MonoBehaviour {
public string NameTarget;
public GameObject eff;
public GameObject effTocroi;
public GameObject Parent;
public AudioClip audioClear;
public SoundEffect SoundPlay;
public ActiveToPlay NextItem;
private bool Check; 
private bool Creat; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Unlike the paused checks in similar steps, this runs even while timeScale is 0.
	if(Check==true){
	if(  GameObject.Find(NameTarget)==null){
		Check = false;
		Instantiate(eff, transform.position, Quaternion.identity );
		Parent.GetComponent<DrapItem>().StopMove();
		SoundPlay.PlayAudioFinishAction();
	 
		Parent.GetComponent<DrapItem>().SetPosDefault_MoveEff(false);
	 
	Invoke("Next",1f);
	}
	}
	 
	}
	
	void Next(){
	NextItem.Active();
	}
	
	
	void OnTriggerStay2D(Collider2D other) 
    {        
                if(other.gameObject.name == NameTarget )
                    {
					// Creat is cleared by ActiveCreat after 1 s, so a long contact spawns
					// effTocroi at most once per second.
					if(Creat==false){
					Creat = true;
					Invoke("ActiveCreat",1f);
					Instantiate(effTocroi, transform.position, Quaternion.identity);
					}
					Check = true;
					PlayAudioClear();
					Color colorTmp = other.gameObject.GetComponent<SpriteRenderer>().color;                        
					// Alpha drops 0.015 for each contact step, so from 1 it reaches 0.4 and is
					// destroyed after about 40 steps.
					colorTmp = new Color(colorTmp.r, colorTmp.g, colorTmp.b, colorTmp.a - .015f);
					other.gameObject.GetComponent<SpriteRenderer>().color = colorTmp;
					
					if(colorTmp.a <= 0.4f){
					Destroy(other.gameObject);
					}
                    
                    }
    }
	
	void ActiveCreat(){
	Creat = false;

	}
	
	public void PlayAudioClear(){
		
		// The clip restarts only when nothing is playing, so repeated contact steps do not cut it
		// off; it also plays only when IsSound is 0.
		if(PlayerPrefs.GetInt("IsSound")==0 && audioClear !=null && !audio.isPlaying){
			audio.clip = audioClear;
			audio.volume = 1;
			audio.loop = false;
			audio.Play();
		}
	}
}
