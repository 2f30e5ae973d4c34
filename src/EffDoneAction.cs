using UnityEngine;

public class EffDoneAction : MonoBehaviour {
	public GameObject[] effs;
	public Transform myTransform;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CreatEff(Transform TransformEff) {
		// The int overload of Random.Range excludes the max, giving 0 to Length-1. An empty effs
		// array throws.
		int Select = Random.Range (0, effs.Length);
		// myTransform, if set, overrides the passed position.
		if (myTransform == null)
			Instantiate (effs [Select], TransformEff.position, Quaternion.identity);
		else
			Instantiate (effs [Select], myTransform.position, Quaternion.identity);
	}
}
