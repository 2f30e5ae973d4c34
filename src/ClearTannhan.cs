using UnityEngine;

public class ClearTannhan : MonoBehaviour {
public string nameTarget;
public DrapItem Parent;
public ActiveToPlay NextItem;
public GameObject eff;
public AudioClip audioClean;
	// Use this for initialization
	void Start () {
		 
	}
	
	// Update is called once per frame
	void Update () {
	 
	}
	
	 
	void OnTriggerStay2D(Collider2D other) 
    {       
	if (Time.timeScale == 0)
		{
		return;
		}
                if(other.gameObject.name == nameTarget)
                    {
						
						PlayAudioClean();
					 
					Color colorTmp = other.gameObject.GetComponent<SpriteRenderer>().color;                        
					// Alpha drops by 0.005 per step. From 1.0 it reaches 0.3 after about 140
					// steps.
					colorTmp = new Color(colorTmp.r, colorTmp.g, colorTmp.b, colorTmp.a - .005f);
					other.gameObject.GetComponent<SpriteRenderer>().color = colorTmp;
					 
					if(colorTmp.a <= 0.3f){
					audio.Stop();
					if(GameObject.Find("BGScreen")!=null){
					GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
					}
					Destroy(other.gameObject);
					// Destroy waits for the frame's end; with its collider off the target gets no
					// second finish from another physics step in this frame.
					other.enabled = false;
					 
					Instantiate(eff);
					Parent.StopMove();
					Parent.SetPosDefault_MoveEff(false);
						 
					// NextItem must be set, or Next fails when it runs.
					Invoke("Next",1f);
					}
                    
                    }
				 
    }
	
	void Next(){
	NextItem.Active();
	}
	
	
		public void PlayAudioClean(){
		
		// Not restarted while playing, so the clip is not retriggered on every contact step.
		if(PlayerPrefs.GetInt("IsSound")==0 && audioClean !=null  && !audio.isPlaying){
			audio.clip = audioClean;
			audio.volume = 1;
			audio.loop = false;
			audio.Play();
		}
	}
}
