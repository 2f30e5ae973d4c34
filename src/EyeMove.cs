/*
 * Flies a spawned eye clone to Target, growing it to unit scale over 1.5 seconds. On completion it
 * calls AutoChange on Target's ItemManager, re-enables EyeControl and destroys itself.
 */
using UnityEngine;
using Holoville.HOTween;

public class EyeMove : MonoBehaviour {
	
	public EyeUI EyeControl;
	public Transform Target;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void MoveToTarget ()
	{
		TweenParms parms = new TweenParms();
		parms.Prop("position", Target.position);
		parms.Prop("localScale", Vector3.one);
		HOTween.To (transform, 1.5f, parms).ApplyCallback(CallbackType.OnComplete, ChangeTarget);
	}
	
	void ChangeTarget ()
	{
		Target.GetComponent<ItemManager>().AutoChange();
		EyeControl.ActiveCollider();
		Destroy(gameObject);
	}
}
