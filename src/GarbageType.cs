/*
 * Sorts a dragged piece of garbage into its bin collider, Target. Touching exactly that collider
 * stops the drag, plays a one-shot sound, attaches an effDrap effect and runs a two-step tween.
 * The item rises for 0.7 s to one unit above the bin while spinning 720 degrees, then drops for
 * 0.7 s into it. MoveDone then plays the finish sound, spawns the done effect, calls Control.Find
 * and destroys the item.
 */
using UnityEngine;
using Holoville.HOTween;

public class GarbageType : MonoBehaviour {
	
	public enum TypeGarbage
	{
		Fruits,
		Others
	}
	
	public TypeGarbage type;
	public Collider2D Target;
	public Play3Control Control;
	public GameObject effDrap;
	public AudioClip audioeff;
	public SoundEffect SoundPlay;
	public EffDoneAction EffManager;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void PlayAudioStar()
	{	
		if ((PlayerPrefs.GetInt("IsSound") == 0) && (audioeff != null))
        {
			audio.clip = audioeff;
			audio.volume = 1.0f;
			audio.loop = false;
			audio.Play();	
		}
	}
	
	void OnTriggerEnter2D( Collider2D other )
	{
		if (other.Equals(Target))
		{
			PlayAudioStar();
			name = "Garbage_Done";
			GetComponent<DrapItem>().StopMove();
			GameObject clone = Instantiate(effDrap, transform.position, Quaternion.identity) as GameObject;
			clone.transform.parent = transform;
			MoveUp();
		}
		
	}
	
	void MoveUp ()
	{
		TweenParms parms = new TweenParms();
		parms.Prop("position", Target.transform.position + new Vector3(0,1,0));		
		parms.Prop("rotation", new Vector3(0,0,720), true);
		HOTween.To (transform, 0.7f, parms).ApplyCallback(CallbackType.OnComplete, MoveDown);
	}
	
	void MoveDown ()
	{
		// Sorting order 0 draws the item beneath sprites with a higher order while it sinks into
		// the bin.
		renderer.sortingOrder = 0;
		TweenParms parms = new TweenParms();
		parms.Prop("position", Target.transform.position);		
		HOTween.To (transform, 0.7f, parms).ApplyCallback(CallbackType.OnComplete, MoveDone);
	}
	
	void MoveDone ()
	{	
		SoundPlay.PlayAudioFinishAction();
		EffManager.CreatEff(transform);
		Control.Find();
		Destroy(gameObject);
	}
}
