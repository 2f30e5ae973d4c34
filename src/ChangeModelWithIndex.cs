using UnityEngine;

public class ChangeModelWithIndex : MonoBehaviour {
	public ItemManager Model;
	public int index;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Model must be assigned, and index is passed to ChangeItem unchanged.
	/// </summary>
	public void ChangeModel(){
		Model.ChangeItem(index);
	}
}
