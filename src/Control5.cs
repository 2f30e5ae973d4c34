/*
 * Finishes the screen only when all four character flags are set.
 */
using UnityEngine;

public class Control5 : MonoBehaviour {
	public bool Char1_Eaten;
	public bool Char2_Eaten;
	public bool Char3_Eaten;
	public bool Char4_Eaten;
	public FinishScreen ControlFinish;

	public void CheckDone() {
		if (Char1_Eaten && Char2_Eaten && Char3_Eaten && Char4_Eaten)
			ControlFinish.Finish();
	}
}
