/*
 * RateApp opens the store page for the platform it runs on, then stores a rate flag of 1 in
 * PlayerPrefs. All Windows runtimes open the same page.
 */
using UnityEngine;

public class Rate : MonoBehaviour {

	public void RateApp ()
	{

		// The platform is fixed, so at most one of these checks matches.
		if (Application.platform == RuntimePlatform.Android)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=ANDROID_APP_ID");
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Application.OpenURL("https://itunes.apple.com/us/app/apple-store/idIOS_APP_ID");
		}

		if (Application.platform == RuntimePlatform.MetroPlayerX64)
		{
			Application.OpenURL("https://www.microsoft.com/store/apps/WINDOWS_STORE_APP_ID");
		}

		if (Application.platform == RuntimePlatform.MetroPlayerX86)
		{
			Application.OpenURL("https://www.microsoft.com/store/apps/WINDOWS_STORE_APP_ID");
		}

		if (Application.platform == RuntimePlatform.MetroPlayerARM)
		{
			Application.OpenURL("https://www.microsoft.com/store/apps/WINDOWS_STORE_APP_ID");
		}

		if (Application.platform == RuntimePlatform.WP8Player)
		{
			Application.OpenURL("https://www.microsoft.com/store/apps/WINDOWS_STORE_APP_ID");
		}






		// Set even on platforms where no page was opened above.
		PlayerPrefs.SetInt("rate", 1);
	}
}
