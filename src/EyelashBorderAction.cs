using UnityEngine;

public class EyelashBorderAction : MonoBehaviour {
	
	public float timeAction;
	public ItemManager EyelashBorder;
	public EyelashBorderUI _EyelashBorderUI;
	// Use this for initialization
	void Start () {
		// timeAction is in seconds; DoneAction frees the UI and removes this clone.
		Invoke("DoneAction", timeAction);
	}
	
	void DoneAction ()
	{
		EyelashBorder.AutoChange();		
		_EyelashBorderUI.ActiveCollider();
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
