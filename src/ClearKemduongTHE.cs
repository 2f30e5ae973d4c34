/*
 * Fades each object tagged Kemduongthe that stays in this trigger, and destroys it together with
 * its matching help object. Once no such tag remains, it plays the finish sound and effect,
 * returns the dragged item and shows the water effect. After 1.1 s it sets up and activates the
 * next item.
 */
using UnityEngine;

public class ClearKemduongthe : MonoBehaviour {
public GameObject eff;
public Transform TransformEff;
public DrapItem drap;
public GameObject[] Help;
public GameObject NextItem ;
public ActiveToPlay Activelater;
public GameObject Gr_watereff;

private bool Check; 
	// Use this for initialization
	void Start () {
		 
	}
	
	// Update is called once per frame
	void Update () {
	if (Time.timeScale == 0)
		{
		return;
		}
		 
	if(Check==true){
	if(GameObject.FindGameObjectsWithTag("Kemduongthe").Length == 0)
	{
		 
		
		if(GameObject.Find("BGScreen")!=null){
		GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
		}
		Check = false;
		if(eff!=null)
		{
		Instantiate(eff, TransformEff.position, Quaternion.identity );
		}
		drap.StopMove();
		drap.SetPosDefault_MoveEff(false);
		Gr_watereff.SetActive(true);
		Invoke("NextGroup",1.1f);
		
	}
	}
	 
	}
	
	
	void NextGroup(){
		// The first entry of the next item's Help2 is cleared before that item is activated.
		NextItem.GetComponent<DrapItem>().Help2[0]= null;
		NextItem.GetComponent<ActiveToPlay>().Active();
		NextItem.GetComponent<ClearWater>().NextItem = Activelater;
}
	
	
	void OnTriggerStay2D(Collider2D other) 
    {        
                if(other.gameObject.tag == "Kemduongthe" )
                    {
					  
					Check = true;
					  
					Color colorTmp = other.gameObject.GetComponent<SpriteRenderer>().color;                        
					colorTmp = new Color(colorTmp.r, colorTmp.g, colorTmp.b, colorTmp.a - .02f);
					other.gameObject.GetComponent<SpriteRenderer>().color = colorTmp;
					 
					  
					if(colorTmp.a <= 0f){
					
						// Names Kemduongthe1 to Kemduongthe3 map to Help[0] to Help[2]; for
						// example Kemduongthe2 destroys Help[1]. Any other name destroys no help
						// object.
						for(int i = 1; i<=3;i++){
							 if(other.gameObject.name == "Kemduongthe"+i){
								  Destroy(Help[i-1]);
							 }
						}
					 Destroy(other.gameObject);
					 
					}
                    
                    }
				 
    }
}
