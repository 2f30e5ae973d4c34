/*
 * Drives a dragged tool that, on entering FaceTarget, disables its collider, stops dragging, snaps
 * to PosFixToRunAnimation and starts its animation. The parameterless methods then reveal bubbles
 * with a sound, play the finish sound with particles at the face, and finally restore sorting
 * layers and activate the next item.
 */
using UnityEngine;

public class DrapHopKem : MonoBehaviour {
	public Collider2D FaceTarget;
	public Vector3 PosFixToRunAnimation;

	public GameObject[] Bubble;

	public ActiveToPlay NextItem;

	public GameObject Particles;

	DrapItem myDrap;
	Transform myTransform;
	Animator animator;
	Collider2D myColl;

    public AudioClip audioeff;
    void Awake()
    {
		myDrap = GetComponent<DrapItem> ();
		myTransform = GetComponent<Transform> ();
		animator = GetComponent<Animator> ();
		myColl = GetComponent<Collider2D> ();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Show1 to Show4 each enable one bubble by a fixed index, so Bubble needs at least four
	/// entries.
	/// </summary>
	void Show1() {
        Bubble[0].SetActive(true);

        PlayAudioEff();
	}

    void Show2()
    {
        Bubble[1].SetActive(true);
        PlayAudioEff();
    }

    void Show3()
    {
        Bubble[2].SetActive(true);
        PlayAudioEff();
    }

    void Show4()
    {
        Bubble[3].SetActive(true);
        PlayAudioEff();
    }

	void FinishAnimation() {
		// This undoes the sorting-order raise from the drag; the layerRaised guard in DrapItem
		// makes a repeat call do nothing.
		myDrap.BackupLayer ();
		NextItem.Active ();
	}


    public void PlayAudioEff()
    {
        if (PlayerPrefs.GetInt("IsSound") == 0)
        {
            // Unlike the cleaning sound, this restarts the clip even if it is already playing.
            if (audioeff != null)
            {
                audio.clip = audioeff;
                audio.volume = 1f;
                audio.loop = false;
                audio.Play();
            }
        }
    }

	void CreatEffDoneAction() {
        if (GameObject.Find("BGScreen") != null)
        {
            GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
        }
		Instantiate (Particles, FaceTarget.transform.position, Quaternion.identity);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.Equals (FaceTarget)) {
			// The collider goes off first so the trigger cannot fire again while the animation
			// plays.
			myColl.enabled = false;
			myDrap.StopMove();
			myTransform.position = PosFixToRunAnimation;
			animator.SetInteger("state", 1);
		}
	}
}
