/*
 * Finishes after 5 s of contact with Target in total. An effect shows while touching; at 5 s the
 * drag stops, the tool returns and Finish runs.
 */
using UnityEngine;

public class DrapPhan : MonoBehaviour {
	public Collider2D Target;
	public FinishScreen ControlFinish;

	public GameObject effPhan;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	float timeTmp;

	void OnTriggerStay2D(Collider2D other)
	{
		if (other.Equals (Target)) {
			// timeTmp is never reset, so contact time from separate passes adds up.
			timeTmp += Time.deltaTime;
			effPhan.SetActive (true);
			if (timeTmp >= 5) {
				effPhan.SetActive(false);
				GetComponent<DrapItem> ().StopMove ();
				GetComponent<DrapItem> ().SetPosDefault_MoveEff (false);
				ControlFinish.Finish();
			}
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.Equals (Target)) {
			effPhan.SetActive(false);
		}
	}
}
