/*
 * Makes an object draggable with the mouse. A press on its collider hides hints, raises its
 * sorting order and makes it follow the pointer; release tweens it back to positionDefaultToUse
 * over one second, with the collider off until then. Other scripts end a drag with StopMove
 * followed by SetPosDefault_MoveEff or SetPosDefault_NotMoveEff, which return the object and
 * restore layers, shadow and settings buttons.
 */
using UnityEngine;
using Holoville.HOTween;

[RequireComponent(typeof(GetLocalPosToUseDrap))]
[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(ActiveToPlay))]
public class DrapItem : MonoBehaviour {

	public GameObject Help1;
	public GameObject[] Help2;

	private Vector3 positionAwake;
	[HideInInspector]
	public Vector3 positionDefaultToUse;
	public int layerDrapSub;
	private int layerDefault;
	public GameObject[] OJChild;
	public GameObject Shadow;

	public bool ChangeSpriteOnMouseDown;
	public SpriteRenderer SpriteRenderChange;
	public Sprite Sprite_Down;
	public Vector2 BoxSize_Down;
	private Sprite Sprite_Up;
	private Vector2 BoxSize_Up;

	public bool PlaySoundDrap;
	public AudioClip audio_drap;

	public GameObject effDrapping;

	public bool IsCloseEyeWhenDrap;
	public Animator EyeAniamtor;

    public GameObject GrButtonSetting;

	private bool moving;
	private bool layerRaised;

	/// <summary>
	/// Caches the up-state sprite and box size, which BackUpSprite uses to undo the mouse-down
	/// swap, along with the base sorting order.
	/// </summary>
	void Awake () {
		if (ChangeSpriteOnMouseDown) {
			if (GetComponent<SpriteRenderer> () != null) {
				Sprite_Up = SpriteRenderChange.sprite;
			}
			if (GetComponent<BoxCollider2D> () != null) {
				BoxSize_Up = GetComponent<BoxCollider2D> ().size;
			}
		}
		positionAwake = transform.position;

		if(renderer != null)
		layerDefault = renderer.sortingOrder;
	}

	void OnMouseDown()
	{
		if (Time.timeScale==0)
        {
            return;
        }

		// A disabled collider means the object is returning or done, so the press is ignored.
		if (!collider2D.enabled)
			return;

		if (effDrapping != null)
			effDrapping.SetActive (true);

		if (PlaySoundDrap) {
			PlayAudio();
		}

        if (GrButtonSetting != null)
        {
            GrButtonSetting.SetActive(false);
        }

		if (IsCloseEyeWhenDrap)
			EyeAniamtor.SetInteger ("state", 1);

		if (ChangeSpriteOnMouseDown)
		{
			SpriteRenderChange.sprite = Sprite_Down;
			if (GetComponent<BoxCollider2D> () != null) {
				GetComponent<BoxCollider2D> ().size = BoxSize_Down;
			}
		}
	}

	public void PlayAudio() {
		if (PlayerPrefs.GetInt("IsSound") == 0)
		{
			if (audio_drap != null)
			{
				audio.clip = audio_drap;
				audio.volume = 1f;
				// The clip loops for the whole drag; OnMouseUp, StopMove and both return methods
				// stop it.
				audio.loop = true;
				audio.Play();
			}
		}
	}

	void OnMouseUp()
	{
		if (!collider2D.enabled)
			return;

		BackUpSprite ();

		if (IsCloseEyeWhenDrap)
			EyeAniamtor.SetInteger ("state", 0);

		if (effDrapping != null)
			effDrapping.SetActive (false);

		if (PlaySoundDrap) {
			audio.Stop();
		}

        if (GrButtonSetting != null)
        {
            GrButtonSetting.SetActive(true);
        }
	}

	public void BackUpSprite() {
		if (ChangeSpriteOnMouseDown)
		{
			SpriteRenderChange.sprite = Sprite_Up;
			if (GetComponent<BoxCollider2D> () != null) {
				GetComponent<BoxCollider2D> ().size = BoxSize_Up;
			}
		}

	}

	void Update () {
		if (Time.timeScale==0)
        {
            return;
        }
		// The drag starts here rather than in OnMouseDown: the press point is converted to world
		// space and tested against this collider.
		if (Input.GetMouseButtonDown(0))
		{
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			if (collider2D.OverlapPoint(new Vector2(wp.x, wp.y)))
			{
				if(Help1!=null)
					Help1.SetActive(false);
				foreach(var help in Help2)
				{
					if(help!=null)
						help.SetActive(true);
				}

				if(Shadow!=null)
					Shadow.SetActive(false);

				moving = true;
				layerRaised = true;

				// For example, sortingOrder 5 with layerDrapSub 10 becomes 15 while dragging, and
				// BackupLayer subtracts the 10 again.
				if(renderer!=null)
					renderer.sortingOrder +=layerDrapSub;
				foreach(var child in OJChild)
				{
					if(child!=null)
						child.renderer.sortingOrder +=layerDrapSub;
				}
			}

		}

		if (moving)
		{
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			// z is kept so the object stays at its own depth while x and y follow the pointer.
			transform.position = new Vector3(wp.x, wp.y, transform.position.z);
		}

		if (Input.GetMouseButtonUp(0) && moving)
		{
			moving = false;

			RestorePosition ();
		}

	}

	public void RestorePosition() {

		if (IsCloseEyeWhenDrap)
			EyeAniamtor.SetInteger ("state", 0);
		foreach(var help in Help2)
		{
			if(help!=null)
				help.SetActive(false);
		}

		RestorePositionToUse ();
		// The collider stays off during the one-second tween so OnMouseDown and OnMouseUp ignore
		// presses; FinishBack re-enables it.
		collider2D.enabled = false;

        if (GrButtonSetting != null)
        {
            GrButtonSetting.SetActive(true);
        }
	}

	private void RestorePositionToUse() {
		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", positionDefaultToUse); 

		HOTween.To( transform, 1f, parms );
		// This is timed to match the 1 s tween duration instead of using a completion callback.
		Invoke ("FinishBack", 1f);
	}

	void FinishBack() {
		collider2D.enabled = true;
		// Shadow, hint and layers are restored only when no drag is in progress.
		if (moving == false) {
			if (Shadow != null)
				Shadow.SetActive (true);
			BackupHelp ();
			BackupLayer();

            if (GrButtonSetting != null)
            {
                GrButtonSetting.SetActive(true);
            }
		}
	}

	private void BackupHelp() {
		if(Help1!=null)
			Help1.SetActive (true);
	}

	public void BackupLayer() {
		// The guard stops repeated calls from lowering the sorting order more than once per raise.
		if(!layerRaised)
			return;
		layerRaised = false;
		if(renderer!=null)
			renderer.sortingOrder -=layerDrapSub;
		foreach(var child in OJChild)
		{
			if(child!=null)
				child.renderer.sortingOrder -=layerDrapSub;
		}
	}

	private bool activeColliderWhenBack;

	/// <summary>
	/// activeColliderWhenBack decides whether the collider comes back on when the tween
	/// completes. Callers here pass false, so the tool stays inert after its task.
	/// </summary>
	public void SetPosDefault_MoveEff(bool activeCollider) {
		activeColliderWhenBack = activeCollider;
		if (PlaySoundDrap) {
			audio.Stop();
		}
		BackUpSprite ();
		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", positionDefaultToUse); 
		
		// Unlike RestorePositionToUse, completion runs in the tween callback, which restores
		// layers and re-enables the collider only when activeColliderWhenBack is true.
		HOTween.To (transform, 1f, parms).ApplyCallback(CallbackType.OnComplete, RestorePosDefaultDone);
	}

	public void SetPosDefault_NotMoveEff() {
		if (PlaySoundDrap) {
			audio.Stop();
		}
		BackUpSprite ();
		// Jumps straight back with no tween and leaves the collider disabled.
		transform.localPosition = positionDefaultToUse;
		collider2D.enabled = false;

		if (Shadow != null)
			Shadow.SetActive (true);
		BackupLayer ();

        if (GrButtonSetting != null)
        {
            GrButtonSetting.SetActive(true);
        }
	}


	void RestorePosDefaultDone()
	{
		BackupLayer ();
		if(activeColliderWhenBack)
		collider2D.enabled = true;

        if (GrButtonSetting != null)
        {
            GrButtonSetting.SetActive(true);
        }
        if (Shadow != null)
            Shadow.SetActive(true);
	}

	public void StopMove() {
		if (PlaySoundDrap) {
			audio.Stop();
		}
		if (IsCloseEyeWhenDrap)
			EyeAniamtor.SetInteger ("state", 0);
		if (effDrapping != null)
			effDrapping.SetActive (false);
		// The collider is left off here; the return method called afterwards decides whether it
		// comes back.
		collider2D.enabled = false;
		moving = false;
		foreach(var help in Help2)
		{
			if(help!=null)
				help.SetActive(false);
		}

        if (GrButtonSetting != null)
        {
            GrButtonSetting.SetActive(true);
        }
	}
}
