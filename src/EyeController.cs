using UnityEngine;

public class EyeController : MonoBehaviour {

	Vector3 center;
	// Use this for initialization
	void Start () {
		center = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 mousePosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		mousePosition.z = 0;
		Vector3 headToMouse = mousePosition - center;
		// The offset is normalized and then scaled, keeping the eye 0.02 units from center.
		headToMouse /= headToMouse.magnitude;
		headToMouse *= 0.02f;
		transform.localPosition = center + headToMouse;
	}
}
