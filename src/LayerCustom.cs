/*
 * Pairs a sprite with a Type that ItemManager uses to choose layering.
 */
using UnityEngine;

[System.Serializable]
public class LayerCustom {

	public Type type;
	public Sprite mysprite;

	public enum Type {
		Tren = 0,
		Duoi = 1,
		None = 2,
		SetImageDefault = 3,
	}
}
