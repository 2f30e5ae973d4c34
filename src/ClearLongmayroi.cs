/*
 * Removes objects named nameClear on contact, at most one every 0.4 s, and spawns an effect for
 * each one. When none are left, it plays the finish sound and effect and returns the dragged item.
 * After 1.1 s it either moves the current group away and shows the next one, or activates the next
 * item.
 */
using UnityEngine;

public class ClearLongmayroi : MonoBehaviour {
public string nameClear;
public ActiveToPlay NextItem;
public GameObject eff;
public Transform TransformEff;
public DrapItem drap;
public GameObject effLongmayroi;
public SoundEffect SoundPlay;
public bool FinishGR;
public GameObject CurrentGR;
 
 public GameObject NextGR;
private bool Check; 
private bool Creat;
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
	if(GameObject.Find(nameClear) == null)
	{
		 SoundPlay.PlayAudioFinishAction();
		
		Check = false;
		if(eff!=null)
		{
		Instantiate(eff, TransformEff.position, Quaternion.identity );
		}
		drap.StopMove();
		drap.SetPosDefault_MoveEff(false);
		Invoke("NextGroup",1.1f);
		
	}
	}
	 
	}
	
	
	void NextGroup(){
	
	// FinishGR picks between ending the whole group and moving on within it.
	if(FinishGR)
	{
	CurrentGR.GetComponent<TweenManager>().MoveToNewPosition(true);
	NextGR.SetActive(true);
	}
	else 
	{
	NextItem.Active();
	}
	 
 
}
	
	
	
	
	void OnTriggerEnter2D(Collider2D other){
	if(other.gameObject.name == nameClear ){
	 
	 
	 }
	
	}
	
	void OnTriggerStay2D(Collider2D other) 
    {        
                // Creat acts as a 0.4 s cooldown: it is set here and cleared by ActiveCreat, so
                // touching a cluster removes one object per interval.
                if(other.gameObject.name == nameClear && Creat ==false)
                    {
					  
					Check = true;
					Creat = true;
					Invoke("ActiveCreat",0.4f);
					Instantiate(effLongmayroi, transform.position, Quaternion.identity);
					 
					 Destroy(other.gameObject);
                    }
				 
    }
	void ActiveCreat(){
	Creat = false;
	}
	
}
