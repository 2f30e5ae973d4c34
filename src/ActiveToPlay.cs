using UnityEngine;

public class ActiveToPlay : MonoBehaviour {

	/// <summary>
	/// Brings the item into play: shown, its collider on and its first hint shown.
	/// </summary>
	public void Active() {
		gameObject.SetActive(true);
		if (collider2D != null)
			collider2D.enabled = true;
		DrapItem drap = GetComponent<DrapItem>();
		if (drap != null && drap.Help1 != null)
			drap.Help1.SetActive(true);
	}
}
