/*
 * Restart picks one random index, which is below textures.Length, and applies that texture and
 * bump map to the shared material. bumpmaps must therefore be at least as long as textures, and
 * all objects on that material change together.
 */
using UnityEngine;

public class RandomTexture : MonoBehaviour {

	public Texture2D[] textures;
	public Texture2D[] bumpmaps;
	private int randomNumber;

	public void Restart ()
	{
		

		randomNumber = Random.Range(0,textures.Length);
		GetComponent<Renderer>().sharedMaterial.SetTexture ("_MainTex", textures[randomNumber]);
		GetComponent<Renderer>().sharedMaterial.SetTexture ("_BumpMap", bumpmaps[randomNumber]);

	}
}
