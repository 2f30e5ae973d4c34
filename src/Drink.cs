/*
 * Feeds a drink held by a draggable parent to a character's mouth, then returns it for reuse. On
 * touching a MouthTarget it stops the parent's drag, sets that character's Eaten flag, snaps the
 * parent to that character's PosFix offset and plays the drinking animations. Three seconds later
 * DrinkDone finishes the feed, and one second after that ActiveAgain re-arms the trigger.
 */
using UnityEngine;
using Holoville.HOTween;

public class Drink : MonoBehaviour {
	
	public GameObject Parent;
	public Control5 Control;
	public Vector3 PosFix1, PosFix2, PosFix3, PosFix4;
	public AudioClip audioDrink;
	public SoundEffect SoundPlay;
	public EffDoneAction EffManager;
	private Animator MouthAni;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {			
	}
	
	void OnTriggerEnter2D( Collider2D other )
	{		
		if (other.gameObject.tag == "MouthTarget")
		{
			// Disabling its own trigger keeps the same drink from starting a second feed until
			// ActiveAgain runs.
			collider2D.enabled = false;
			Parent.GetComponent<DrapItem>().StopMove();
			MouthAni = other.gameObject.GetComponent<Animator>();
			if (other.gameObject.name == "MouthChar1")
			{
				Control.Char1_Eaten = true;		
				Parent.transform.localPosition = PosFix1;				
			}
			else if (other.gameObject.name == "MouthChar2")
			{
				Control.Char2_Eaten = true;
				Parent.transform.localPosition = PosFix2;
			}
			else if (other.gameObject.name == "MouthChar3")
			{
				Control.Char3_Eaten = true;
				Parent.transform.localPosition = PosFix3;
			}
			else if (other.gameObject.name == "MouthChar4")
			{
				Control.Char4_Eaten = true;
				Parent.transform.localPosition = PosFix4;
			}						
			DrinkJuice();
		}
	}	
	
	public void PlayAudio()
		{	
			if ((PlayerPrefs.GetInt("IsSound") == 0) && (audioDrink != null) && (!audio.isPlaying))
	        {
				audio.clip = audioDrink;
				audio.volume = 1.0f;
				audio.loop = true;
				audio.Play();	
			}
		}
	
	void DrinkJuice ()
	{
		PlayAudio();
		Parent.GetComponent<Animator>().SetInteger("state",1);
		MouthAni.SetInteger("state",1);
		// Invoke looks DrinkDone up by name and runs it 3 seconds later, so renaming that method
		// breaks the timer.
		Invoke("DrinkDone",3);
	}
	
	void DrinkDone ()
	{
		MouthAni.SetInteger("state",0);		
		audio.Stop();
		SoundPlay.PlayAudioFinishAction();
		EffManager.CreatEff(transform);
		Control.CheckDone();
		Parent.GetComponent<DrapItem>().SetPosDefault_MoveEff(true);
		
		Invoke("ActiveAgain", 1);
	}
	
	void ActiveAgain ()
	{
		collider2D.enabled = true;
		Parent.GetComponent<Animator>().SetInteger("state",0);
	}
}
