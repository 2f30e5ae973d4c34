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
		// center is in the parent's space, so the pointer is taken there too.
		if (transform.parent != null)
			mousePosition = transform.parent.InverseTransformPoint (mousePosition);
		mousePosition.z = 0;
		Vector3 headToMouse = mousePosition - center;
		// The offset is normalized and then scaled, keeping the eye 0.02 units from center; a pointer
		// at center leaves the eye there.
		headToMouse = headToMouse.normalized;
		headToMouse *= 0.02f;
		transform.localPosition = center + headToMouse;
	}
}
