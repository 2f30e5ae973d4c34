/*
 * Fades each object named Kemduongmat that stays in this trigger until it is destroyed. Once no
 * object tagged Kemduongmat is left, it plays the finish sound and effect, returns the dragged
 * item and shows the water effect. After 1.1 s it activates the next item.
 */
using UnityEngine;

public class ClearKemduong : MonoBehaviour {
	public GameObject eff;
	public Transform TransformEff;
	public DrapItem drap;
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
	// Completion counts objects by tag, while fading in OnTriggerStay2D matches them by name.
	if(GameObject.FindGameObjectsWithTag("Kemduongmat").Length == 0)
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
		// NextItem must carry both ActiveToPlay and ClearWater; Activelater becomes what that
		// ClearWater continues to.
		NextItem.GetComponent<ActiveToPlay>().Active();
		NextItem.GetComponent<ClearWater>().NextItem = Activelater;
}
	
	
	
	
	void OnTriggerStay2D(Collider2D other) 
    {        
                if(other.gameObject.name == "Kemduongmat" )
                    {
					  
					Check = true;
					  
					Color colorTmp = other.gameObject.GetComponent<SpriteRenderer>().color;                        
					// Alpha falls 0.02 for each contact step, so a fully opaque object reaches 0
					// and is destroyed after about 50 steps.
					colorTmp = new Color(colorTmp.r, colorTmp.g, colorTmp.b, colorTmp.a - .02f);
					other.gameObject.GetComponent<SpriteRenderer>().color = colorTmp;
					 
					  
					if(colorTmp.a <= 0f){
					 
					 Destroy(other.gameObject);
					}
                    
                    }
				 
    }
	
	 
}
