/*
 * Clears soap: while a TagClean object stays in the trigger, it removes the dirt, hides the help
 * and marks the soap. Once no object with that tag is left, it shows the water group, plays the
 * finish sound and effect, and returns the dragged item. After 1.1 s it shows the next group and
 * destroys the current one.
 */
using UnityEngine;

public class ClearBubble : MonoBehaviour {
public string TagClean;
public GameObject grWater;
public GameObject HelpTarget;
public GameObject Dirty;
 
public DrapItem Parent;
 public SoundEffect SoundPlay;
 public EffDoneAction effManager;
public Transform Transformeff;
public GameObject NextGr;
public GameObject CurrentGr;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	 
	if (Time.timeScale == 0)
		{
		return ;
		}
	  
		if(Check==true){
			// FindGameObjectWithTag returns null only when no active object with that tag remains,
			// so the step completes only after every soap piece is gone.
			if( GameObject.FindGameObjectWithTag(TagClean) == null)
			{
				  if(grWater !=null){
					grWater.SetActive(true);
				  }
					SoundPlay.PlayAudioFinishAction();
					Check = false;
					effManager.CreatEff(Transformeff);
					Parent.StopMove();
					Parent.SetPosDefault_MoveEff(false);
					Invoke("Next",1.1f);
				 
			}
		}
	}
	void Next(){
	 if(NextGr != null){
			NextGr.SetActive(true);
		}
		Destroy(CurrentGr);
	}
	
	private bool  Check = false;
		void OnTriggerStay2D(Collider2D other) 
    {        
		
                if (other.gameObject.tag ==  TagClean )
                    { 
					if(Dirty != null){
					Destroy(Dirty);
					}
					if(HelpTarget.activeInHierarchy)
					{
					HelpTarget.SetActive(false);
					}

					 Check = true;
						other.GetComponent<SoapDestroy>().IsDestroy = true;  
					}
              
    }
	
	void OnTriggerExit2D(Collider2D other) 
    {        
                if (other.gameObject.tag ==  TagClean )
                    {
					// Leaving the trigger undoes the IsDestroy flag that contact set, so only soap
					// still touching stays marked.
					other.GetComponent<SoapDestroy>().IsDestroy = false;
					 
					
                    }
              
    }  
}
