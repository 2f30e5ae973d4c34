/*
 * ShowMyGr hides every object in gr_disactive and then shows gr_active; CloseAllGr hides only
 * gr_active.
 */
using UnityEngine;

public class CheckShowGR : MonoBehaviour {
public GameObject gr_active;
public GameObject[] gr_disactive;
	
	
	void OnMouseDown(){
		if (Time.timeScale == 0)
		{
		return;
		}
	
	}
	
	
	public void ShowMyGr(){
	foreach (GameObject el in gr_disactive) {
        el.SetActive(false);
    }
	gr_active.SetActive(true);
	}
	
	public void CloseAllGr(){
	gr_active.SetActive(false);
	}
}
