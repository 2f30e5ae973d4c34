using UnityEngine;

public class SoapDestroy : MonoBehaviour {
	public bool IsDestroy;

	void Update() {
		if (Time.timeScale == 0)
			return;
		// Fades while the tool rubs it and goes once faint.
		if (IsDestroy) {
			Color col = GetComponent<SpriteRenderer>().color;
			col = new Color(col.r, col.g, col.b, col.a - 0.02f);
			GetComponent<SpriteRenderer>().color = col;
			if (col.a <= 0.3f)
				Destroy(gameObject);
		}
	}
}
