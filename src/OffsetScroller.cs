/*
 * Scrolls the material's main and bump textures vertically over time, keeping the starting
 * horizontal offset, and puts that offset back when disabled. Because sharedMaterial is written,
 * every renderer using the material scrolls together.
 */
using UnityEngine;

public class OffsetScroller : MonoBehaviour {

	public float scrollSpeed;
	private Vector2 savedOffset;

	void Start () {
		savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset ("_MainTex");
	}
	
	void FixedUpdate () {
		// Wraps at 100 to keep the offset small. For example, at time 30 with scrollSpeed 4 the
		// value 120 becomes 20.
		float y = Mathf.Repeat (Time.time * scrollSpeed, 100);
		Vector2 offset = new Vector2 (savedOffset.x, y);
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", offset);
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_BumpMap", offset);
	}

	void OnDisable () {
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_BumpMap", savedOffset);
	}


}
