using UnityEngine;

public class Play3Control : MonoBehaviour {
	public FinishScreen ControlFinish;

	/// <summary>
	/// Sorted items are renamed "Garbage_Done", so the screen finishes when no "Garbage" is left.
	/// </summary>
	public void Find() {
		if (GameObject.Find("Garbage") == null)
			ControlFinish.Finish();
	}
}
