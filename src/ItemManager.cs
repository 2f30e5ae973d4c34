/*
 * Swaps this object's sprite among the imgs entries, saves the chosen index in PlayerPrefs under
 * the GameObject's name, and restores it on Start. Each entry's type also moves the sorting order
 * relative to OJToSetLayer, or clears or resets that object's sprite. ChangeItem sets a given
 * index, AutoChange steps cyclically from the current one, and AutoChangeWithIndex steps from a
 * given one. All three first forward the same call to ChildOJ, so linked objects change together,
 * and all three ignore calls while Time.timeScale is 0.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {
	
	public bool CheckSpriteAwake;
	
	public LayerCustom[] imgs;	
	public GameObject OJToSetLayer;
	private SpriteRenderer render;
	public ItemManager ChildOJ;
	public SoundEffect SoundEff;
	public EffDoneAction EffManager;
	public int IndexDefault;
	
	public int index;
	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer>();
		// The restore runs only when CheckSpriteAwake is set and the saved index differs from
		// IndexDefault. PlayerPrefs.GetInt returns 0 for a missing key, so an unsaved object with
		// IndexDefault 0 keeps its scene sprite. The saved index must lie within imgs.
		if(CheckSpriteAwake)
		if(PlayerPrefs.GetInt(this.gameObject.name)>=0)
		if(PlayerPrefs.GetInt(this.gameObject.name)!=IndexDefault)
		if(imgs[PlayerPrefs.GetInt(this.gameObject.name)]!=null)
		{
			// Tren puts this sprite one sorting order above OJToSetLayer and Duoi one below, so an
			// OJToSetLayer order of 5 gives 6 or 4. None clears OJToSetLayer's sprite.
			if(imgs[PlayerPrefs.GetInt(this.gameObject.name)].type==LayerCustom.Type.Tren&&OJToSetLayer!=null)
			{
				render.sortingOrder=OJToSetLayer.GetComponent<SpriteRenderer>().sortingOrder+1;
			}
			else if(imgs[PlayerPrefs.GetInt(this.gameObject.name)].type==LayerCustom.Type.Duoi&&OJToSetLayer!=null)
			{
				render.sortingOrder=OJToSetLayer.GetComponent<SpriteRenderer>().sortingOrder-1;
			}
			else if(imgs[PlayerPrefs.GetInt(this.gameObject.name)].type==LayerCustom.Type.None&&OJToSetLayer!=null)
			{				
				OJToSetLayer.GetComponent<SpriteRenderer>().sprite=null;
			}
			index=PlayerPrefs.GetInt(this.gameObject.name);
			render.sprite = imgs[PlayerPrefs.GetInt(this.gameObject.name)].mysprite;
		}
	}
	
	// Update is called once per frame
	void Update () {


	
	}
	/// <summary>
	/// Restores imgs[IndexDefault] and saves that index. The change methods call this on
	/// OJToSetLayer, so OJToSetLayer needs an ItemManager too.
	/// </summary>
	public void ChangeSpriteDefault()
	{
		if(Time.timeScale==0)
			return;
		render = GetComponent<SpriteRenderer>();
		render.enabled=true;		
		render.sprite = imgs[IndexDefault].mysprite;
		PlayerPrefs.SetInt(this.gameObject.name,IndexDefault);
	}
	
	public void ChangeItem(int indexTmp)
	{
		if(Time.timeScale==0)
			return;
		if(ChildOJ!=null)
		{
			// The child is updated first with the same index, so its imgs must be at least as
			// long.
			ChildOJ.ChangeItem(indexTmp);
		}
		index=indexTmp;
		render = GetComponent<SpriteRenderer>();
		render.enabled=true;
		if(imgs[indexTmp]!=null)
		{
			if(imgs[indexTmp].type==LayerCustom.Type.Tren&&OJToSetLayer!=null)
			{
				render.sortingOrder=OJToSetLayer.GetComponent<SpriteRenderer>().sortingOrder+1;
				// IndexDefault follows the selection only for Tren and Duoi, so a later
				// ChangeSpriteDefault returns to the last layered choice.
				IndexDefault=indexTmp;
			}
			else if(imgs[indexTmp].type==LayerCustom.Type.Duoi&&OJToSetLayer!=null)
			{
				render.sortingOrder=OJToSetLayer.GetComponent<SpriteRenderer>().sortingOrder-1;
				IndexDefault=indexTmp;
			}
			else if(imgs[indexTmp].type==LayerCustom.Type.None&&OJToSetLayer!=null)
			{
				OJToSetLayer.GetComponent<SpriteRenderer>().sprite=null;
			}
			else if(imgs[indexTmp].type==LayerCustom.Type.SetImageDefault&&OJToSetLayer!=null)
			{
				OJToSetLayer.GetComponent<ItemManager>().ChangeSpriteDefault();
			}
			render.sprite = imgs[indexTmp].mysprite;
		}
		else
		{
			// A null entry hides the renderer, but the index is still saved.
			render.enabled=false;
		}
		
		PlayerPrefs.SetInt(this.gameObject.name,indexTmp);
		
		// Resets OJToSetLayer to its default after every change but None, which leaves its sprite
		// cleared.
		if(OJToSetLayer!=null&&!(imgs[indexTmp]!=null&&imgs[indexTmp].type==LayerCustom.Type.None))
		{
			OJToSetLayer.GetComponent<ItemManager>().ChangeSpriteDefault();
		}

		if(SoundEff!=null)
		{
			SoundEff.PlayAudioFinishAction();
		}
		
		if(EffManager!=null)
		{
			EffManager.CreatEff(this.transform);
		}
	}

	public void AutoChangeWithIndex(int IndexBegin)
	{
		if(Time.timeScale==0)
			return;
		if(ChildOJ!=null)
		{
			ChildOJ.AutoChangeWithIndex(IndexBegin);
		}
		index=IndexBegin;

		// Steps one past IndexBegin and wraps to 0 after the last entry. With 4 images, IndexBegin
		// 3 gives 0 and IndexBegin 1 gives 2.
		if(index<imgs.Length-1)
		{
			index++;
		}
		else
		{
			index=0;
		}
		render = GetComponent<SpriteRenderer>();
		render.enabled=true;
		
		if(imgs[index]!=null)
		{
			if(imgs[index].type==LayerCustom.Type.Tren&&OJToSetLayer!=null)
			{
				render.sortingOrder=OJToSetLayer.GetComponent<SpriteRenderer>().sortingOrder+1;
			}
			else if(imgs[index].type==LayerCustom.Type.Duoi&&OJToSetLayer!=null)
			{
				render.sortingOrder=OJToSetLayer.GetComponent<SpriteRenderer>().sortingOrder-1;
			}
			else if(imgs[index].type==LayerCustom.Type.None&&OJToSetLayer!=null)
			{
				OJToSetLayer.GetComponent<SpriteRenderer>().sprite=null;
			}
			else if(imgs[index].type==LayerCustom.Type.SetImageDefault&&OJToSetLayer!=null)
			{
				OJToSetLayer.GetComponent<ItemManager>().ChangeSpriteDefault();
			}
			render.sprite = imgs[index].mysprite;
		}
		else
		{
			render.enabled=false;
		}
		
		PlayerPrefs.SetInt(this.gameObject.name,index);
		
		if(OJToSetLayer!=null&&!(imgs[index]!=null&&imgs[index].type==LayerCustom.Type.None))
		{
			OJToSetLayer.GetComponent<ItemManager>().ChangeSpriteDefault();
		}
		
		if(EffManager!=null)
		{
			EffManager.CreatEff(this.transform);
		}
		
		if(SoundEff!=null)
		{
			SoundEff.PlayAudioFinishAction();
		}
	}
	public void AutoChange()
	{
		if(Time.timeScale==0)
			return;
		if(ChildOJ!=null)
		{
			ChildOJ.AutoChange();
		}
		// Starts from the current index, so repeated calls cycle through every entry in order.
		if(index<imgs.Length-1)
		{
			index++;
		}
		else
		{
			index=0;
		}
		render = GetComponent<SpriteRenderer>();
		render.enabled=true;
		
		if(imgs[index]!=null)
		{
			if(imgs[index].type==LayerCustom.Type.Tren&&OJToSetLayer!=null)
			{
				render.sortingOrder=OJToSetLayer.GetComponent<SpriteRenderer>().sortingOrder+1;
			}
			else if(imgs[index].type==LayerCustom.Type.Duoi&&OJToSetLayer!=null)
			{
				render.sortingOrder=OJToSetLayer.GetComponent<SpriteRenderer>().sortingOrder-1;
			}
			else if(imgs[index].type==LayerCustom.Type.None&&OJToSetLayer!=null)
			{
				OJToSetLayer.GetComponent<SpriteRenderer>().sprite=null;
			}
			else if(imgs[index].type==LayerCustom.Type.SetImageDefault&&OJToSetLayer!=null)
			{
				OJToSetLayer.GetComponent<ItemManager>().ChangeSpriteDefault();
			}
			render.sprite = imgs[index].mysprite;
		}
		else
		{
			render.enabled=false;
		}
		
		PlayerPrefs.SetInt(this.gameObject.name,index);

		if(OJToSetLayer!=null&&!(imgs[index]!=null&&imgs[index].type==LayerCustom.Type.None))
		{
			OJToSetLayer.GetComponent<ItemManager>().ChangeSpriteDefault();
		}

		if(EffManager!=null)
		{
			EffManager.CreatEff(this.transform);
		}

		if(SoundEff!=null)
		{
			SoundEff.PlayAudioFinishAction();
		}
	}
		
	/// <summary>
	/// Returns the sprite for index as last set by Start or a change method.
	/// </summary>
	public Sprite GetSprite()
	{	
		return imgs[index].mysprite;
	}
}
