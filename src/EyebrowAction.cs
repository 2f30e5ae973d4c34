using UnityEngine;

public class EyebrowAction : MonoBehaviour {
	
	public float timeAction;
	public ItemManager Eyebrow;
	public EyeBrowUI _EyeBrowUI;
	// Use this for initialization
	void Start () {
		// timeAction is in seconds; DoneAction frees the UI and removes this clone.
		Invoke("DoneAction", timeAction);
	}
	
	void DoneAction ()
	{		
		Eyebrow.AutoChange();	
		_EyeBrowUI.ActiveCollider();
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
