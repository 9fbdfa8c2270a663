using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	static TracksController Shop ()
	{
		var shop = new GameObject ("Tracks").AddComponent<TracksController> ();
		Level.Fill (shop);
		return shop;
	}

	[Fact]
	public void ShopBuysTheTrackOnSaleOrPlaysNoMoney ()
	{
		PlayerPrefs.SetInt ("coins", 250);
		var shop = Shop ();
		Host.Step (0.02f);
		shop.Question ();
		Assert.True (Shown (shop.track2Question));
		shop.Buy ();
		Assert.Equal (150, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (3, PlayerPrefs.GetInt ("tracks"));
		Assert.Equal ("$: 150", shop.coinsText.text);
		Assert.True (Shown (shop.track2Enabled) && !Shown (shop.track2Buy) && !Shown (shop.track2Question));
		Assert.True (Shown (shop.track3Buy));

		PlayerPrefs.SetInt ("coins", 50);
		shop.Question ();
		Assert.True (shop.noMoney.isPlaying);
		Assert.False (Shown (shop.track3Question));
		Assert.Equal (50, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (3, PlayerPrefs.GetInt ("tracks"));
	}
}
