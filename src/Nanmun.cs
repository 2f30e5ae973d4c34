/*
 * While an object named "Mun" stays in this trigger, its alpha drops 0.01 per physics step, and it
 * is destroyed at 0.4 or below, about 60 steps from full alpha. Once no "Mun" remains, Update
 * plays a sound, spawns eff, returns the Parent's drag to its default and activates nextItem a
 * second later.
 */
using UnityEngine;

public class Nanmun : MonoBehaviour {

	public GameObject Parent;
	public GameObject eff;
	public Transform PosEff;
	public SoundEffect SoundPlay;
	public ActiveToPlay nextItem;
	bool Check;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Time.timeScale==0)
			return;
		if(Check)
		if(GameObject.Find("Mun")==null)
		{
			SoundPlay.PlayAudioFinishAction();
			Instantiate(eff,PosEff.position,Quaternion.identity);
			
			Parent.GetComponent<DrapItem>().StopMove();
			Parent.GetComponent<DrapItem>().SetPosDefault_MoveEff(false);
			Check=false;
			Invoke("NextGr",1);
		}
	
	}
	
	void NextGr()
	{
		nextItem.Active();
	}
	
	void OnTriggerStay2D(Collider2D other) {
		if(other.gameObject.name=="Mun")
		{
			Color c=other.GetComponent<SpriteRenderer>().color;
			c = new Color(c.r, c.g, c.b, c.a-0.01f);
			other.GetComponent<SpriteRenderer>().color=c;
			if(c.a<=0.4f)
			{
				Destroy(other.gameObject);
				SoundPlay.PlayAudioFinishAction();
			}
			Check=true;
		}
	}
}
