/*
 * Removes objects named Longmayroi on contact and then completes the step. Once no such object
 * exists, Update plays the finish sound, sends the Parent drag tool back without re-enabling it,
 * spawns eff, activates the next item and destroys this object.
 */
using UnityEngine;

public class CreatEffLongmay : MonoBehaviour {
	public GameObject effParticles;
	public ActiveToPlay NextItem;

	public GameObject eff;
	public GameObject Parent;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale == 0)
        {
            return;
        }

		// This looks the name up every frame; completion destroys this object, so it runs once.
		if (GameObject.Find ("Longmayroi") == null) 
		{
            GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
			Parent.GetComponent<DrapItem>().StopMove();
			Parent.GetComponent<DrapItem>().SetPosDefault_MoveEff(false);
			Instantiate (eff);
			NextItem.Active();
			Destroy(gameObject);
		}
	}

	void OnMouseUp()
	{
		if (!collider2D.enabled)
			return;

		if (GameObject.Find ("Longmayroi") == null) 
		{
			Parent.GetComponent<DrapItem>().StopMove();
			Parent.GetComponent<DrapItem>().SetPosDefault_MoveEff(false);
			Instantiate (eff);
			NextItem.Active();
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.name=="Longmayroi")
		{
            if (Time.timeScale == 0)
            {
                return;
            }

			Destroy(other.gameObject);
		}
	}

	bool Creat;

	void OnTriggerStay2D(Collider2D other)
	{
        if (Time.timeScale == 0)
        {
            return;
        }
		// Creat limits particle bursts to one per second while touching anything tagged longmay,
		// and ActiveCreat clears it.
		if (other.tag == "longmay" && !Creat) {
			Creat = true;
			Invoke("ActiveCreat", 1f);
			Instantiate(effParticles, transform.position,
			            Quaternion.identity);
		}
	}

	void ActiveCreat() {
		Creat = false;
	}
}
