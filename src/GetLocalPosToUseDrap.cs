/*
 * Records the starting local position as the DrapItem's default on Awake.
 */
using UnityEngine;

public class GetLocalPosToUseDrap : MonoBehaviour {
	
	void Awake()
	{
	 GetLocal();	
	}
	
	public void GetLocal () {
		GetComponent<DrapItem>().positionDefaultToUse=transform.localPosition;		
	}
}
