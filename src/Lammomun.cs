/*
 * While the object named nameTarget stays in this trigger, its alpha falls 0.005 per physics step,
 * about 100 steps from 1 to 0.5. At that point it is renamed, its sprite is swapped to ImgMunDone
 * at full alpha, and help is shown. The rename lets Update find the target gone, stop the drag and
 * activate NextItem 1.1 seconds later.
 */
using UnityEngine;

public class Lammomun : MonoBehaviour {
	public string nameTarget;
	
	public Sprite ImgMunDone;
	public DrapItem myDrap;
	public ActiveToPlay NextItem;
	public GetHelpWithName GetHelp;
	private bool Check;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Time.timeScale==0)
			return;
		if(Check)
		if(GameObject.Find(nameTarget)==null)
		{
			Check=false;
			myDrap.StopMove();
			myDrap.SetPosDefault_MoveEff(false);
			Invoke("Next",1.1f);
		}
	
	}
	
	void OnTriggerStay2D(Collider2D other) {
		if(Time.timeScale==0)
			return;
		if(other.gameObject.name==nameTarget)
		{
			Check=true;
			Color c=other.GetComponent<SpriteRenderer>().color;
			c = new Color(c.r, c.g, c.b, c.a-0.005f);
			other.GetComponent<SpriteRenderer>().color=c;
			if(c.a<=0.5f)
			{
				other.gameObject.name="Vetdo";
				other.gameObject.transform.GetChild(0).gameObject.SetActive(false);
				c = new Color(c.r, c.g, c.b, 1f);
				other.GetComponent<SpriteRenderer>().sprite=ImgMunDone;
				other.GetComponent<SpriteRenderer>().color=c;
				GetHelp.FindHelp();
			}			
		}
	}

	void Next()
	{
		NextItem.Active();
	}
}
