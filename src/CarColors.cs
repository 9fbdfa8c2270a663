/*
 * Lets the player pick a car paint in a menu. Each color method moves the select marker to a fixed
 * x and applies the matching texture to every car mesh. CheckColor reads the marker's x back into
 * the saved "color" index. Start resets both the saved index and the textures to the first entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarColors : MonoBehaviour
{
	public GameObject select;
	/// <summary>
	/// This array needs at least six entries: indexes 0 to 5 belong to Red, Green, Black, Blue,
	/// White and Yellow.
	/// </summary>
	public Texture2D[] textures;
	public GameObject[] carMesh;
	// Use this for initialization
	void Start ()
	{
		PlayerPrefs.SetInt ("color", 0);
		foreach (GameObject car in carMesh) {
			// sharedMaterial changes the material itself, so every renderer that uses it shows the
			// new texture.
			car.GetComponent<Renderer> ().sharedMaterial.SetTexture ("_MainTex",textures[0]);
			}
		}

	public void Red()
	{
		select.GetComponent<RectTransform> ().localPosition = new Vector3 (-156f, -83f, 0f);
		foreach (GameObject car in carMesh) {
			car.GetComponent<Renderer> ().sharedMaterial.SetTexture ("_MainTex",textures[0]);
		}
	}

	public void Green()
	{
		select.GetComponent<RectTransform> ().localPosition = new Vector3 (-97f, -83f, 0f);
		foreach (GameObject car in carMesh) {
			car.GetComponent<Renderer> ().sharedMaterial.SetTexture ("_MainTex",textures[1]);
		}
	}
	
	public void Black()
	{
		select.GetComponent<RectTransform> ().localPosition = new Vector3 (-35f, -83f, 0f);
		foreach (GameObject car in carMesh) {
			car.GetComponent<Renderer> ().sharedMaterial.SetTexture ("_MainTex",textures[2]);
		}
	}
	
	public void Blue()
	{
		select.GetComponent<RectTransform> ().localPosition = new Vector3 (31f, -83f, 0f);
		foreach (GameObject car in carMesh) {
			car.GetComponent<Renderer> ().sharedMaterial.SetTexture ("_MainTex",textures[3]);
		}
	}
	
	public void White()
	{
		select.GetComponent<RectTransform> ().localPosition = new Vector3 (94f, -83f, 0f);
		foreach (GameObject car in carMesh) {
			car.GetComponent<Renderer> ().sharedMaterial.SetTexture ("_MainTex",textures[4]);
		}
	}
	
	public void Yellow()
	{
		select.GetComponent<RectTransform> ().localPosition = new Vector3 (157f, -83f, 0f);
		foreach (GameObject car in carMesh) {
			car.GetComponent<Renderer> ().sharedMaterial.SetTexture ("_MainTex",textures[5]);
		}
	}

	/// <summary>
	/// For example, after Blue the marker sits at x 31, so "color" becomes 3. If x matches none of
	/// the six values, the saved index stays as it was.
	/// </summary>
	public void CheckColor()
	{
		if (select.GetComponent<RectTransform> ().localPosition.x == -156) {
			PlayerPrefs.SetInt("color", 0);
		}

		if (select.GetComponent<RectTransform> ().localPosition.x == -97) {
			PlayerPrefs.SetInt("color", 1);
		}

		if (select.GetComponent<RectTransform> ().localPosition.x == -35) {
			PlayerPrefs.SetInt("color", 2);
		}

		if (select.GetComponent<RectTransform> ().localPosition.x == 31) {
			PlayerPrefs.SetInt("color", 3);
		}

		if (select.GetComponent<RectTransform> ().localPosition.x == 94) {
			PlayerPrefs.SetInt("color", 4);
		}

		if (select.GetComponent<RectTransform> ().localPosition.x == 157) {
			PlayerPrefs.SetInt("color", 5);
		}
	}
}
