using UnityEngine;

public class ItemFirst : MonoBehaviour {

	public ActiveToPlay itemFirst; 
	public float TimeWait;
	// Use this for initialization
	void Start () {
		// Activates the first item after TimeWait seconds; Invoke runs on scaled time, so a pause
		// delays it.
		Invoke("Play",TimeWait);
	}
	
	void Play()
	{
		itemFirst.Active();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
