/*
 * Moves the object between the local position it had in Awake and NewPosition, either at once or
 * as a one-second HOTween tween.
 */
using UnityEngine;
using Holoville.HOTween;

public class TweenManager : MonoBehaviour {
	public Vector3 NewPosition;
	private Vector3 positionDefault;

	void Awake() {
		positionDefault = transform.localPosition;
	}

	public void MoveToNewPosition(bool moveEff) {
		MoveTo(NewPosition, moveEff);
	}

	public void MoveBackPositionDefault(bool moveEff) {
		MoveTo(positionDefault, moveEff);
	}

	void MoveTo(Vector3 pos, bool moveEff) {
		if (moveEff) {
			TweenParms parms = new TweenParms();
			parms.Prop("localPosition", pos);
			HOTween.To(transform, 1f, parms);
		} else {
			transform.localPosition = pos;
		}
	}
}
