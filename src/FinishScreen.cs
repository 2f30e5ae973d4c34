using UnityEngine;

public class FinishScreen : MonoBehaviour {

	public Animator aniNext;
	public GameObject effFinishScreen;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void Finish()
	{
		aniNext.enabled=true;
		if(effFinishScreen!=null)
		{
			effFinishScreen.SetActive(true);
		}
		// Needs an object named "BGScreen" carrying SoundEffect in the scene, or this throws after
		// the animator and effect are already on.
		GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishScreen();
	}
}
