/*
 * Closes the popup by deactivating its own object.
 */
using UnityEngine;

public class TermOfUse : MonoBehaviour {

	public void ClosePopup() {
		gameObject.SetActive(false);
	}
}
