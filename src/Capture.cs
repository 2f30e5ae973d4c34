using UnityEngine;

public class Capture : MonoBehaviour {
 
 private int resWidth; 
 private int resHeight; 
 public Camera camera;
 public SpriteRenderer imgKhunghinh;
 public RenderTexture renderTexture;
 public GameObject Khunghinh;
 public GameObject eff;
 public Animator ani;
 public GameObject popupFinish;
 public GameObject GrBT1;
public GameObject GrBT2;
 private Texture2D screenShot;
 
	// Use this for initialization
	void Start () {
			resWidth = Screen.width;
	        resHeight = Screen.height;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Hides both button groups first so they are not rendered into the captured image, and save
	/// shows them again.
	/// </summary>
	private void CaptureScreen(){
		if(GrBT1!=null){
		GrBT1.SetActive(false);}
		if(GrBT2!=null){
		GrBT2.SetActive(false);}
		if(GameObject.Find("BGScreen")!=null){
		GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioCap();}
		
		// A culling mask of -1 sets every layer bit, so the camera renders all layers into the
		// texture.
		camera.cullingMask = -1;    // Include all rendered objects when capturing
 	    camera.targetTexture = renderTexture;
		// The texture takes the render texture's size, not the screen size read in Start.
		// The previous capture's texture and sprite are freed before new ones are made.
		if(screenShot!=null){
		Destroy(imgKhunghinh.sprite);
		Destroy(screenShot);}
		screenShot = new Texture2D(renderTexture.width, renderTexture.height, TextureFormat.RGB24, false);
		camera.Render();
		// ReadPixels reads from the active render texture, so it must be set after rendering and
		// before reading.
		RenderTexture.active = renderTexture;
		screenShot.ReadPixels(new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);
		screenShot.Apply();
		imgKhunghinh.sprite = Sprite.Create(screenShot, new Rect(0,0,screenShot.width,screenShot.height), new Vector2(0.5f, 0.5f));
		// Give the camera back its screen output and clear the active target, or later frames keep
		// drawing off screen.
		camera.targetTexture = null;
	    RenderTexture.active = null;
		Khunghinh.SetActive(true);
		
		Khunghinh.GetComponent<Animator>().SetInteger("state", 0);
	}
	
	/// <summary>
	/// Needs CaptureScreen to have run first, because screenShot is only created there.
	/// </summary>
	public void save(){
		if(GameObject.Find("BGScreen")!=null){
		GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioCapSucess();}
		if(eff!=null){
		Instantiate(eff);}
		if(ani!=null){
		ani.enabled = true;}
		if(popupFinish!=null){
		popupFinish.SetActive(true);}
		if(GrBT1!=null){
		GrBT1.SetActive(true);}
		if(GrBT2!=null){
		GrBT2.SetActive(true);}
		Khunghinh.SetActive(false);
 		byte[] bytes = screenShot.EncodeToPNG();
 		// The name includes the time to the second, so two saves within the same second write to
 		// the same file.
 		string filename = "/mnt/sdcard/Miss Universe Beauty Salon:_"+System.DateTime.Now.ToString("HHmmssMMddyyyy")+".png"; 
 		System.IO.File.WriteAllBytes(filename, bytes);
	
	}
}
