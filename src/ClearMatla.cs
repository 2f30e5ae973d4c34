/*
 * Drives a Paint surface while the item is held down. On press it sets up the brush and mode; on
 * release it resets the mode to Default and stops the checks. While held, Update finishes a Draw
 * step once coverage reaches 99 and a Clear step once it drops to 2 or below. It then plays the
 * finish sound and particles and returns the dragged item. A Draw step activates Next at once,
 * while a Clear step wipes the paint and, after 1.1 s, ends the group or activates Next.
 */
using UnityEngine;

   
public class ClearMatla : MonoBehaviour {
public Paint MyPaint;
public Transform PositionBegin;
public ActiveToPlay Next;
public GameObject ParticlesFinish;
public int RectPaint;
public int R;
public PaintType myType;
public Texture2D TargetTexture;
  
public bool FinishGr;
public GameObject effWater;
public GameObject Gr_water;
public GameObject CurrentGR;
public GameObject NextGr;

public GameObject VetBanFace;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale == 0)
		{
		return;
		}
		// check is true only between OnMouseDown and OnMouseUp, so coverage is tested only while
		// the item is pressed.
		if(check==true){
		if(MyPaint.CheckPixel()>=99f && myType == PaintType.Draw )
          {
		  if(VetBanFace!=null){
		  Destroy(VetBanFace);}
                if(ParticlesFinish !=null)
                 {
                     Instantiate(ParticlesFinish, transform.position, Quaternion.identity);
                  
                 }
                if(GameObject.Find("BGScreen")!=null){
                    GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
                }
				GetComponent<DrapItem>().StopMove();
				GetComponent<DrapItem>().SetPosDefault_MoveEff(false);
                check = false;
                Next.Active();
          }
		else if (MyPaint.CheckPixel() <=2f && myType == PaintType.Clear)
          {
			    if(effWater!=null){
				effWater.SetActive(false);
				}
				if(Gr_water!=null){
				Gr_water.SetActive(true);
				}
				audio.Stop();
			 
                if(GameObject.Find("BGScreen")!=null)
				{
					GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
                }
                if(ParticlesFinish !=null)
                 {
                     Instantiate(ParticlesFinish, transform.position, Quaternion.identity);
                  
                 }
				 GetComponent<DrapItem>().StopMove(); 
			 	GetComponent<DrapItem>().SetPosDefault_MoveEff(false);
                check = false;
				// Clearing the paint here runs before CheckFinishMyGr, which fires 1.1 s later.
				MyPaint.ClearAll();// Clear the paint to avoid overload
                Invoke("CheckFinishMyGr",1.1f);
		}
		}
	}
	
	void CheckFinishMyGr(){
	if (Time.timeScale == 0)
		{
		return;
		}
		if(FinishGr)
		 {
			 Destroy(CurrentGR);
			 NextGr.SetActive(true);
		 }else{
			Next.Active();
		 }
	}
	
    private bool check;
	void OnMouseDown(){
		if (Time.timeScale == 0)
		{
			return;
		}
 
	
		if(GameObject.Find("BG")!=null){
		GameObject.Find("BG").GetComponent<Sound>().PlayAudioClick();
		}
	 // The press is ignored while this component is disabled, even though the click sound above
	 // has already played.
	 if(!GetComponent<ClearMatla>().enabled){
		return ;
		}
	 
	 
	   MyPaint.SetTargetBegin(PositionBegin);
	   MyPaint.RectPaint= RectPaint;
	   MyPaint.R = R;
	   // The local PaintType is mapped onto Paint.PaintType, and only Draw mode supplies a target
	   // texture.
	   if( myType == PaintType.Draw){
	   MyPaint.myType = Paint.PaintType.Draw;
	   MyPaint.TargetTexture = TargetTexture;
	   
	   }else {
			MyPaint.myType = Paint.PaintType.Clear;
	   }
	   check = true;
	   PlayAudioEff();
	   if(effWater!=null){
	   effWater.SetActive(true);
	   }
	}
	
	
	
		void PlayAudioEff(){
	if (Time.timeScale == 0)
		{
		return;
		}
		
		// The sound plays only when IsSound is 0, the GetInt default, and IsLoopSound chooses
		// whether it repeats for the whole press.
		if(PlayerPrefs.GetInt("IsSound")==0 && audioeff !=null ){
		audio.clip = audioeff;
		if(IsLoopSound)
		{
		audio.loop  = true;
		}
		else 
		{
		audio.loop  = false;
		}
		audio.Play();
		}
	}
	
    void OnMouseUp(){
	 // Audio stops on every release, before the enabled check, so a looping sound never outlives
	 // the press.
	 audio.Stop();
	
		 if(!GetComponent<ClearMatla>().enabled){
		return ;
		}
	   MyPaint.myType = Paint.PaintType.Default;
	   print(MyPaint.CheckPixel());
	   check = false;
	   if(effWater!=null){
	   effWater.SetActive(false);
	   }
	}
 public AudioClip audioeff;
 public bool IsLoopSound;
 public enum PaintType
 {
     Draw,
	 Clear
 };  

}
