/*
 * Drags a tool to two targets. Hovering the collider swaps the start hint for the two end hints.
 * Each target reached shows its sprite and removes its hint. A release before both are done
 * disables the collider and brings the start hint back. With both done, it plays the finish sound,
 * spawns fireworks, sends the DrapItem back, and after 3 s destroys the targets and calls Finish.
 */
using UnityEngine;

public class Duachuot : MonoBehaviour {
	public GameObject HelpBegin;
	public GameObject HelpEnd1;
	public GameObject HelpEnd2;
	public Collider2D Target1;
	public Collider2D Target2;
	public bool FinishAction1;
	public bool FinishAction2;
	public GameObject firework;
	public Transform EffPos;

	public FinishScreen FinishScreen;

	public SoundEffect SoundPlay;

	public Animator EyeAni;

	// Use this for initialization
	void Awake () {
	}

	void Start () {
	}

	void OnMouseUp()
	{
		if (!collider2D.enabled)
			return;
		if(HelpEnd1!=null)
			HelpEnd1.SetActive(false);
		if(HelpEnd2!=null)
			HelpEnd2.SetActive(false);
		if (FinishAction1 == false || FinishAction2 == false) 
		{
			collider2D.enabled = false;
			// 0.99 s is just under the 1 s return tween of the DrapItem on the same object.
			Invoke("ShowHelpBegin", 0.99f);
		}
	}

	void ShowHelpBegin() {
		if(HelpBegin!=null)
			HelpBegin.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale==0)
        {
            return;
        }
		if (collider2D.enabled) {
			Vector3 wp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			if (collider2D.OverlapPoint (new Vector2 (wp.x, wp.y))) {
				if(HelpBegin!=null)
					HelpBegin.SetActive(false);
				if(HelpEnd1!=null)
					HelpEnd1.SetActive(true);
				if(HelpEnd2!=null)
					HelpEnd2.SetActive(true);
			}		
		}

	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (Time.timeScale==0)
        {
            return;
        }
		if (other.Equals (Target1)) {
			Target1.enabled = false;
			Target1.GetComponent<SpriteRenderer> ().enabled = true;
			if(HelpEnd1!=null)
				Destroy(HelpEnd1);
			FinishAction1 = true;
			FinishItem ();
		} else if (other.Equals (Target2)) {
			// Eye animation state 1 is set on the second target and reset to 0 once both are
			// finished.
			EyeAni.SetInteger("state",1);
			Target2.enabled = false;
			Target2.GetComponent<SpriteRenderer> ().enabled = true;
			if(HelpEnd2!=null)
				Destroy(HelpEnd2);
			FinishAction2 = true;
			FinishItem();
		}
	}

	void FinishItem() {
		if (Time.timeScale==0)
        {
            return;
        }
		// The targets can be reached in either order; only the second completion gets past this
		// check.
		if (FinishAction1 == false || FinishAction2 == false)
			return;
		EyeAni.SetInteger ("state", 0);
		SoundPlay.PlayAudioFinishAction ();
		Instantiate (firework, EffPos.position, Quaternion.identity);
		GetComponent<DrapItem>().StopMove();
		GetComponent<DrapItem>().SetPosDefault_MoveEff (false);
		Invoke ("NextGroup", 3f);
	}

	void NextGroup() {
		if (Time.timeScale==0)
        {
            return;
        }
		if(Target1.gameObject!=null)
			Destroy (Target1.gameObject);
		if(Target2.gameObject!=null)
			Destroy (Target2.gameObject);
		FinishScreen.Finish ();
	}
}
