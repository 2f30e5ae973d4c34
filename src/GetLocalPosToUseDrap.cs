using UnityEngine;

public class GetLocalPosToUseDrap : MonoBehaviour {
	
	void Awake()
	{
	 GetLocal();	
	}
	
	public void GetLocal () {
		Vector3 localPosDefault=transform.localPosition;
		// Stores the starting local position on DrapItem in Awake, before any Start can move the
		// item.
		GetComponent<DrapItem>().positionDefaultToUse=localPosDefault;		
	}
}
