/*
 * Places two slices on two eye targets. Each hit target stops taking triggers, shows its sprite
 * and loses its hint. When both are done, the tool returns; 4 s later the targets and Quangtham
 * are removed with a finish effect, and 1.1 s after that the next group replaces the current one.
 */
using UnityEngine;

public class DrapCucumber : MonoBehaviour {
	public Collider2D TargetEye1;
	public Collider2D TargetEye2;

	public GameObject Help1;
	public GameObject Help2;

	public GameObject Quangtham;

	public SoundEffect SoundPlay;
	public EffDoneAction EffManager;
	public Transform TransformEff;

	public GameObject CurrentGr;
	public GameObject NextGr;

	DrapItem drap;

	// Use this for initialization
	void Start () {
		drap = GetComponent<DrapItem> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.Equals (TargetEye1)) 
		{
			SoundPlay.PlayAudioFinishAction();
			Destroy(Help1);
			TargetEye1.enabled = false;
			TargetEye1.GetComponent<SpriteRenderer> ().enabled = true;
			DoneAction1 = true;
			Check ();
		}

		if (other.Equals (TargetEye2)) {
			SoundPlay.PlayAudioFinishAction();
			Destroy(Help2);
			TargetEye2.enabled = false;
			TargetEye2.GetComponent<SpriteRenderer> ().enabled = true;
			DoneAction2 = true;
			Check ();
		}
	}

	bool DoneAction1, DoneAction2;
	void Check() {
		// Both flags are required, so the first hit alone only records progress.
		if (DoneAction1 == false || DoneAction2 == false)
			return;
		drap.StopMove ();
		drap.SetPosDefault_MoveEff (false);
        Invoke("FinishDrap", 4);
	}

	void FinishDrap() {
		if(Quangtham!=null)
		Destroy (Quangtham);
		// The targets carry the visible slices once their sprites are enabled, so destroying them
		// clears the slices.
		Destroy (TargetEye1.gameObject);
		Destroy (TargetEye2.gameObject);
		drap.StopMove ();
		drap.SetPosDefault_MoveEff (false);

		SoundPlay.PlayAudioFinishAction ();
		EffManager.CreatEff (TransformEff);
		Invoke ("FinishAction", 1.1f);
	}

	void FinishAction() {
		if(NextGr!=null)
		NextGr.SetActive (true);
		Destroy (CurrentGr);
	}
}
