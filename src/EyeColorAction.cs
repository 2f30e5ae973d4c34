using UnityEngine;

public class EyeColorAction : MonoBehaviour {
	
	public float timeAction;
	public ItemManager EyeColor;
	public EyeColorUI _EyeColorUI;
	// Use this for initialization
	void Start () {
		// timeAction is in seconds; DoneAction frees the UI and removes this clone.
		Invoke("DoneAction", timeAction);
	}
	
	void DoneAction ()
	{
		EyeColor.AutoChange();		
		_EyeColorUI.ActiveCollider();
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
