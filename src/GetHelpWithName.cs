/*
 * While the pointer is held on this object, the first child of the object named nameTarget is
 * shown, and releasing hides it again. Presses are ignored while time is paused.
 */
using UnityEngine;

public class GetHelpWithName : MonoBehaviour {
	public string nameTarget;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseDown()
	{
		if(Time.timeScale==0)
			return;
		FindHelp();
	}
	
	public void FindHelp () {
		if(GameObject.Find(nameTarget)!=null)
		{
			GameObject target=GameObject.Find(nameTarget);
			target.transform.GetChild(0).gameObject.SetActive(true);
		}
	}
	
	void OnMouseUp()
	{
		DisableHelp();
	}
	
	public void DisableHelp()
	{
		if(GameObject.Find(nameTarget)!=null)
		{
			GameObject target=GameObject.Find(nameTarget);
			
			target.transform.GetChild(0).gameObject.SetActive(false);
		}		
	}
}
