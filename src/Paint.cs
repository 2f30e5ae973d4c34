using UnityEngine;

/// <summary>
/// Paints on the texture of its own sprite, at the point of the transform given to
/// SetTargetBegin: Draw copies TargetTexture there, Clear makes it transparent.
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class Paint : MonoBehaviour {
	public enum PaintType {
		Draw,
		Clear,
		Default
	};

	public PaintType myType = PaintType.Default;
	public Texture2D TargetTexture;
	public int RectPaint;
	public int R;
	private Transform target;

	public void SetTargetBegin(Transform targetBegin) {
		target = targetBegin;
	}

	Texture2D Canvas() {
		return GetComponent<SpriteRenderer>().sprite.texture;
	}

	void Update () {
		if (Time.timeScale == 0 || myType == PaintType.Default || target == null)
			return;
		// The world point in canvas pixels, through the sprite's pivot and pixels per unit.
		Sprite sprite = GetComponent<SpriteRenderer>().sprite;
		Vector3 local = target.position - transform.position;
		int cx = (int)(local.x / transform.lossyScale.x * sprite.pixelsPerUnit + sprite.pivot.x + sprite.rect.x);
		int cy = (int)(local.y / transform.lossyScale.y * sprite.pixelsPerUnit + sprite.pivot.y + sprite.rect.y);
		Texture2D canvas = Canvas();
		for (int y = cy - R; y <= cy + R; y++) {
			for (int x = cx - R; x <= cx + R; x++) {
				if (x < 0 || y < 0 || x >= canvas.width || y >= canvas.height || (x - cx) * (x - cx) + (y - cy) * (y - cy) > R * R)
					continue;
				if (myType == PaintType.Draw)
					canvas.SetPixel(x, y, TargetTexture.GetPixel(x, y));
				else
					canvas.SetPixel(x, y, Color.clear);
			}
		}
		canvas.Apply();
	}

	/// <summary>
	/// The part of the canvas that is painted, 0 to 100, from one pixel in each RectPaint square.
	/// </summary>
	public float CheckPixel() {
		Texture2D canvas = Canvas();
		int step = RectPaint <= 1 ? 1 : RectPaint;
		int painted = 0, total = 0;
		for (int y = 0; y < canvas.height; y += step) {
			for (int x = 0; x < canvas.width; x += step) {
				total++;
				if (canvas.GetPixel(x, y).a > 0)
					painted++;
			}
		}
		return painted * 100f / total;
	}

	public void ClearAll() {
		Texture2D canvas = Canvas();
		for (int y = 0; y < canvas.height; y++)
			for (int x = 0; x < canvas.width; x++)
				canvas.SetPixel(x, y, Color.clear);
		canvas.Apply();
	}
}
