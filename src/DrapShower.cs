using UnityEngine;

public class DrapShower : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// This object must carry GetLocalPosToUseDrap and ActiveToPlay, or GetComponent returns null.
	/// </summary>
	void ActiveVoisen() {
		GetComponent<GetLocalPosToUseDrap> ().GetLocal ();
		GetComponent<ActiveToPlay> ().Active ();
	}
}
