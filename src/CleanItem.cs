/*
 * When this dragged item enters a trigger tagged TagTarget, it attaches to that object, stops
 * dragging and plays a collect sound. It then runs two chained HOTween tweens to fly into place.
 * The effect child is destroyed when the second tween completes. After that the item either closes
 * the dustbin and moves it away, or goes straight on to activate the next item.
 */
using UnityEngine;

 
using Holoville.HOTween;
public class CleanItem : MonoBehaviour {
public string TagTarget;
public bool IsFinalDust;
public Animator DustbinAni;
DrapItem myDrap;

public GameObject effDrap;
public AudioClip audioOverlap;
public SoundEffect SoundPlay;
public ActiveToPlay NextItemActive;
public GameObject NextItem;
private Vector3 TargetPos;
private GameObject geff;
	// Use this for initialization
	void Awake () {
		myDrap = GetComponent<DrapItem>();
	}
	
	void Start(){
	}
	
	void Update () {
	
	}
	
	  
	void OnTriggerEnter2D(Collider2D other) 
    {
                if (other.gameObject.tag == TagTarget )
                    {
						
						transform.parent = other.transform;
						TargetPos = other.transform.position;
						myDrap.StopMove();
						myDrap.BackupLayer();
                        PlayAudioCollect();
						CreatEffMove();
						MoveOutEff();
						 
                    }
				
    }
	
	
	void CreatEffMove(){
	geff = Instantiate(effDrap, transform.position, Quaternion.identity) as GameObject;
    // The effect is parented to this item so it moves with the tweens, and MoveDoneEff destroys
    // it.
    geff.transform.parent =transform;
	}
	
	void MoveOutEff(){
		TweenParms OutEff = new TweenParms();
        OutEff.Prop("position", TargetPos+new Vector3(0,2,0));
		OutEff.Prop("localScale", Vector3.one);
		// The true flag makes the rotation relative, so the item spins 720 degrees (two full
		// turns) from its current angle while it rises 2 units above the target.
		OutEff.Prop("rotation", new Vector3(0,0,720), true);
		// OnComplete chains into MoveInEff, so the full flight takes 0.85 + 0.85 = 1.7 s before
		// MoveDoneEff runs.
		HOTween.To(transform, 0.85f, OutEff).ApplyCallback(CallbackType.OnComplete,MoveInEff);
	
	}
	
	void MoveInEff(){
	TweenParms InEff = new TweenParms();
	InEff.Prop("position",TargetPos+new Vector3(0,0.15f,0));
	InEff.Prop("localScale", new Vector3(0.7f,0.7f,1));
	HOTween.To(transform,0.85f,InEff).ApplyCallback(CallbackType.OnComplete,MoveDoneEff);
	}
	
	void MoveDoneEff(){
		Destroy(geff);
		if(IsFinalDust==true){
		
		DustbinAni.SetInteger("state",2);
		 
		// The 1.5 s delay gives the dustbin's state-2 animation time to play before it is moved
		// back and the next item starts.
		Invoke("MoveOutDustbin", 1.5f);
		}else {
		 
		Next();
		}
	}
	
	void MoveOutDustbin(){
		DustbinAni.gameObject.GetComponent<TweenManager>().MoveBackPositionDefault(true);
		 
		Next();
	
	}
		void Next(){
	 
	    // NextItemActive takes priority, and NextItem is only shown when NextItemActive is unset.
	    if(NextItemActive != null){
		 
		 
			NextItemActive.Active();
		 
		     
		}else if(NextItem != null){
		NextItem.SetActive(true);
		}
	 
 		 
	}
	
	
	
	
	void PlayAudioCollect(){
		// Sound plays only when IsSound is 0, which is also the value GetInt returns when the key
		// was never saved.
		if(PlayerPrefs.GetInt("IsSound")==0 && audioOverlap !=null){
			audio.clip = audioOverlap;
			audio.volume = 1;
			audio.loop = false;
			audio.Play();
		}
	}
}
