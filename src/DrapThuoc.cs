/*
 * Counts pointer movement over this object. Each counted step first grows it until its x scale
 * reaches 1, then fades it until alpha is 0.3. After that, the finish sound plays, particles
 * spawn, the next control activates, and the object and its hint are destroyed.
 */
using UnityEngine;

public class DrapThuoc : MonoBehaviour {
	public GameObject Help;
	SpriteRenderer render;

	Vector3 touch1 = Vector3.zero;
	Vector3 touch2 = Vector3.zero;

	public GameObject particles;

	public ActiveToPlay NextControl;
	void Awake() {
		render = GetComponent<SpriteRenderer> ();
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale==0)
        {
            return;
        }
		CheckDragThuocxoa ();
	}

	bool finishXoathuoc;
	void CheckDragThuocxoa() {
		if (collider2D.enabled && finishXoathuoc == false) {
			Vector3 wp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			if (collider2D.OverlapPoint (new Vector2 (wp.x, wp.y))) {
				// Vector3.zero means no sample. A step counts only when the second sample differs
				// from the first, and both are then cleared, so at most one step counts every two
				// frames.
				if (touch1 == Vector3.zero) {
					touch1 = wp;
				}
				if (touch1 != Vector3.zero)
					touch2 = wp;
				if (touch1 != Vector3.zero && touch2 != Vector3.zero) {
					if (touch1 != touch2) {
						if (Help != null) {
							Help.SetActive (false);
						}
						touch1 = Vector3.zero;
						touch2 = Vector3.zero;
						// For example, from x scale 0.5 it takes 50 steps of 0.01 to reach 1, then
						// 70 steps of 0.01 to fade alpha from 1 to 0.3.
						if (transform.localScale.x < 1) {
							transform.localScale = new Vector3 (transform.localScale.x + 0.01f,
				                                   transform.localScale.y + 0.01f, transform.localScale.z);
						} else {
							Color col = render.color;
							if (col.a > 0.3f) {
								col = new Color (col.r, col.g, col.b, col.a - 0.01f);
								render.color = col;
								GetComponent<SpriteRenderer> ().color = col;
							} else 
                            {
                                GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
								Instantiate (particles);
                                if (NextControl != null)
                                {
                                    NextControl.Active();
                                }
								Destroy (Help);
								Destroy (gameObject);
							}
						}
					}
				}
			}
		}

		if (Input.GetMouseButtonUp (0)) {
			if (render.color.a > 0)
			if (Help != null) {
				Help.SetActive (true);
			}
		}
	}
}
