/*
 * Holds one flag telling whether an item is in use.
 */
using UnityEngine;

public class Play1Control : MonoBehaviour {
	public bool ItemIsUsing;

	public void SetUsing(bool isUsing) {
		ItemIsUsing = isUsing;
	}
}
