/*
 * Drags a food item with the mouse and feeds it to whichever mouth tagged MouthTarget it touches.
 * The trigger sets that character's Eaten flag on Control, pins the item to the mouth and calls
 * Eat. Eat runs a three-second tween that shrinks the item to 0.1 scale and turns it 50 degrees.
 * The tween's OnComplete callback, EatenDone, resets the mouth, plays a voice and effect, calls
 * Control.CheckDone and destroys the item.
 */
using UnityEngine;
using Holoville.HOTween;

public class DrapFood : MonoBehaviour {
	public SoundEffect SoundPlayGirl;
	public SoundEffect SoundPlayBoy;
	public EffDoneAction EffManager;	
	
	public AudioClip audioEatting;	
	public Control5 Control;
	
	private bool EnableMove;
	private bool IsOverlapWithMouth;
	private Animator MouthAni;
	// Use this for initialization
	void Start () {
		EnableMove = true;
	}
	
	// Update is called once per frame
	void Update () {
		// With timeScale at 0, the item neither follows the mouse nor is discarded on release.
		if (Time.timeScale == 0)
		{
			return;
		}
		if (EnableMove) {
			Vector3 tempPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.position = new Vector3(tempPos.x, tempPos.y,0);
		}
		// Letting go before reaching a mouth throws the item away; after an overlap, EatenDone
		// destroys it instead.
		if (Input.GetMouseButtonUp( 0 ) && !IsOverlapWithMouth)
			Destroy(gameObject);
	}
	
	public void PlayAudio()
		{	
			if ((PlayerPrefs.GetInt("IsSound") == 0) && (audioEatting != null) && (!audio.isPlaying))
	        {
				audio.clip = audioEatting;
				audio.volume = 1.0f;
				audio.loop = true;
				audio.Play();	
			}
		}
	
	void OnTriggerEnter2D( Collider2D other )
	{
		if (other.gameObject.tag == "MouthTarget")
		{			
			if (other.gameObject.name == "MouthChar1")
			{
				Control.Char1_Eaten = true;
			}
			else if (other.gameObject.name == "MouthChar2")
			{
				Control.Char2_Eaten = true;
			}
			else if (other.gameObject.name == "MouthChar3")
			{
				Control.Char3_Eaten = true;
			}
			else if (other.gameObject.name == "MouthChar4")
			{
				Control.Char4_Eaten = true;
			}
			
			renderer.sortingOrder = 0;
			// Switching the mouth's collider off keeps another item from entering it until
			// EatenDone turns it back on.
			other.collider2D.enabled = false;
			MouthAni = other.gameObject.GetComponent<Animator>();
			EnableMove = false;
			IsOverlapWithMouth = true;
			transform.position = other.transform.position;
			Eat ();	
		}
	  
	}	
	
	void Eat ()
	{		
		PlayAudio();	
		MouthAni.SetInteger("state",1);
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", new Vector3(0.1f, 0.1f, 1));
		parms.Prop("rotation", new Vector3(0,0,-50), true);
		HOTween.To (transform, 3, parms).ApplyCallback(CallbackType.OnComplete, EatenDone);
	}
	
	void EatenDone ()
	{
		MouthAni.GetComponent<Collider2D>().enabled = true;
		MouthAni.SetInteger("state",0);		
		audio.Stop();
		// Boy voice when this item fed Char1, girl voice otherwise.
		if (MouthAni.name == "MouthChar1")
		{
			SoundPlayBoy.PlayAudioFinishAction();
		}
		else
		{
			SoundPlayGirl.PlayAudioFinishAction();
		}
		EffManager.CreatEff(transform);
		Control.CheckDone();
		Destroy(gameObject);
	}
}
