/*
 * Closes a capture panel. RunAniClose starts the closing animation. CloseCap, which is skipped
 * while paused, re-enables the optional button groups and hides gr.
 */
using UnityEngine;

public class CloseCapture : MonoBehaviour {
	public GameObject gr;
	public GameObject gr_button1;
	public GameObject gr_button2;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	void RunAniClose() {
		GetComponent<Animator> ().SetInteger ("state", 1);

	}

	void CloseCap() {
		if (Time.timeScale == 0)
        {
            return;
        }

		if (gr_button1 != null) {
			gr_button1.SetActive(true);
		}
		if (gr_button2 != null) {
			gr_button2.SetActive(true);
		}
		gr.SetActive (false);

	}
}
