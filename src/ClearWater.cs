/*
 * Cleans off a target object found by name. While the target touches this trigger, its sprite
 * fades and a cleaning sound plays. Once the target is destroyed, Update plays the finish sound,
 * sends the Parent tool back and, 1.1 s later, activates the next item or swaps groups.
 */
using UnityEngine;

public class ClearWater : MonoBehaviour {
	public string nameTarget;
	public GameObject eff;
	public Transform TransformEff;

	public DrapItem Parent;
	public ActiveToPlay NextItem;

	public AudioClip audioClean;

	public bool FinishGr;
	public GameObject CurrentGR;
	public GameObject NextGR;

	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// This is set on the first contact, so the completion in Update waits until the target has
	/// actually been touched.
	/// </summary>
	bool Check;

	// Update is called once per frame
	void Update () {
		if (Time.timeScale==0)
        {
            return;
        }

		if (Check && GameObject.Find(nameTarget)==null) {
            if (GameObject.Find("BGScreen") != null)
            {
                GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
            }

			// This is cleared first so the completion runs only once.
			Check = false;
			if(eff!=null)
				Instantiate(eff, TransformEff.position, Quaternion.identity);
			Parent.StopMove();
			Parent.SetPosDefault_MoveEff (false);
			Invoke ("NextGroup", 1.1f);
		}
	}

	void NextGroup() {


		if (FinishGr == false) {
			NextItem.Active ();
		} else {
			Destroy(CurrentGR);
			NextGR.SetActive(true);
		}
	}

	void OnTriggerStay2D(Collider2D other) {
		if (other.gameObject.name == nameTarget) {
			PlayAudioClean();
			Check = true;
			Color col = other.GetComponent<SpriteRenderer>().color;
			// Each physics step removes 0.02 alpha, so a target starting at alpha 1 reaches 0.3
			// and is destroyed after about 35 steps.
			col = new Color (col.r, col.g, col.b, col.a - 0.02f);
			other.GetComponent<SpriteRenderer> ().color = col;
			if (col.a <= 0.3f) {
				Destroy(other.gameObject);
			}
		}
	}

	public void PlayAudioClean()
	{
		if (PlayerPrefs.GetInt("IsSound") == 0)
		{
			if (audioClean != null && audio.isPlaying == false)
			{
				audio.clip = audioClean;
				audio.volume = 1f;
				audio.loop = false;
				audio.Play();
			}
		}
	}
}
