/*
 * Runs the menu, shop, car-select, colour, rating and analytics scripts in a simulated scene. Each
 * test builds its objects with Script<T> or the Level helpers and advances time with Host.Step or
 * Run. It then checks UI text, shown objects, PlayerPrefs values, captured output and
 * Application.loadedLevelName. Tests covering several cases call Host.Reset before each later one.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Intro timeline: at 0.2 s the logo is scaled past 1.5, and at 0.7 s the second logo shows
	/// without the text. At 0.9 s the text shows with no level loaded yet, and by 1.3 s MainMenu is
	/// requested.
	/// </summary>
	[Fact]
	public void IntroGrowsTheLogoThenShowsLogoTwoAndTextThenLoadsMainMenu ()
	{
		var intro = Script<IntroScript> ();
		Run (0.2f);
		Assert.True (intro.logo.transform.localScale.x > 1.5f);
		Run (0.5f);
		Assert.True (Shown (intro.logo2));
		Assert.False (Shown (intro.text));
		Run (0.2f);
		Assert.True (Shown (intro.text));
		Assert.Null (Application.loadedLevelName);
		Run (0.4f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuButtonsShowLoadingAndLoadTheirLevel ()
	{
		Assert.Equal ("CarSelect", Loads (Script<GoToCarSelect> ().loading));
		Assert.Equal ("SensorTutorial", Loads (Script<GoToGame> ().loading));
		Assert.Equal ("TouchTutorial", Loads (Script<GoToGameTouch> ().loading));
	}

	/// <summary>
	/// One 0.02 s step lets the new button script start; its label must then read Loading..., and
	/// the level it requested is returned.
	/// </summary>
	static string Loads (Text loading)
	{
		Host.Step (0.02f);
		Assert.Equal ("Loading...", loading.text);
		return Application.loadedLevelName;
	}

	/// <summary>
	/// Objects a tutorial scene carries over; leaving for the menu must destroy each one.
	/// </summary>
	GameObject[] kept;

	/// <summary>
	/// Builds a tutorial scene with five kept objects and BackToMenuScript. After one step the
	/// loading label must be empty and a bottom banner must have been loaded and shown.
	/// </summary>
	BackToMenuScript Tutorial ()
	{
		kept = new[] { Level.Make ("ControllSettings"), Level.Make ("Music", "MenuMusic"), Level.Make ("Road", "Road"), Level.Make ("Grass", "GrassLeft"), Level.Make ("Grass", "GrassRight") };
		foreach (var g in kept) {
			g.AddComponent<DontDestroy> ();
		}
		var back = Script<BackToMenuScript> ();
		Host.Step (0.02f);
		Assert.Equal ("", back.loadingText.text);
		Assert.Contains ("Banner YOUR_BANNER_AD_UNIT_ID at Bottom: loaded and shown", output.ToString ());
		return back;
	}

	[Fact]
	public void BackToMenuDestroysTheKeptObjectsAndLoadsMainMenu ()
	{
		var back = Tutorial ();
		back.BackToMenu ();
		Host.Step (0.02f);
		Assert.Equal ("Loading...", back.loadingText.text);
		Assert.Contains ("at Bottom: destroyed", output.ToString ());
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		// g == null goes through the overloaded Object equality, so a destroyed object equals null
		// though the array still holds it.
		Assert.All (kept, g => Assert.True (g == null));

		Host.Reset ();
		back = Tutorial ();
		// Escape instead plays the touch sound and only hides the banner, but still clears the
		// kept objects and loads MainMenu.
		Press (KeyCode.Escape);
		Assert.True (back.touchSound.isPlaying);
		Assert.Contains ("at Bottom: hidden", output.ToString ());
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.All (kept, g => Assert.True (g == null));
	}

	[Fact]
	public void ControlChoiceSwitchesBetweenJoystickAndTilt ()
	{
		var game = Level.Race ();
		var settings = GameObject.FindWithTag ("ControllSettings").GetComponent<ControllSettings> ();
		var drive = game.player.GetComponent<PlayerController> ();
		settings.SensorControll ();
		Run (0.1f);
		Assert.False (Shown (drive.joystick));
		Assert.Equal (35f, drive.speed);
		settings.TouchControll ();
		Run (0.1f);
		Assert.True (Shown (drive.joystick));
		Assert.Equal (10f, drive.speed);
	}

	[Fact]
	public void FirstRunStartsCoinsAtZeroAndTheShopAtTrackTwo ()
	{
		var coins = Script<Coins> ();
		var shop = Script<TracksController> ();
		Host.Step (0.02f);
		Assert.Equal ("$: 0", coins.coinsText.text);
		Assert.True (PlayerPrefs.HasKey ("coins"));
		Assert.Equal (2, PlayerPrefs.GetInt ("tracks"));
		Assert.True (Shown (shop.track2Buy));

		PlayerPrefs.SetInt ("coins", 42);
		coins = Script<Coins> ();
		Host.Step (0.02f);
		Assert.Equal ("$: 42", coins.coinsText.text);
	}

	[Fact]
	public void EachCarButtonLoadsItsLevel ()
	{
		Assert.Equal ("Game", Loads (Script<Car1Script> ()));
		var cars = new[] { typeof (Car2), typeof (Car3), typeof (Car4), typeof (Car5), typeof (Car6), typeof (Car7), typeof (Car8), typeof (Car9), typeof (Car10), typeof (Car11) };
		foreach (var car in cars) {
			// Car2 to Car11 are only Type values here, so AddComponent is made generic at run
			// time. Level.Fill sets the script's fields, and each car must load the level named
			// after its class.
			var add = typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (car);
			var script = (Component)add.Invoke (new GameObject (car.Name), null);
			Level.Fill (script);
			Assert.Equal (car.Name, Loads (script));
		}
	}

	static string Loads (Component car)
	{
		car.GetType ().GetMethod ("GoToGame").Invoke (car, null);
		Host.Step (0.02f);
		Assert.Equal ("Loading...", ((Text)car.GetType ().GetField ("loading").GetValue (car)).text);
		return Application.loadedLevelName;
	}

	[Fact]
	public void ChosenColourRetexturesTheCarsAndTheRaceCar ()
	{
		var g = new GameObject ("CarColors");
		// Inactive while the script is added: the stub wakes a Behaviour at once only on an object
		// active in the hierarchy. Awake therefore waits until select, textures and carMesh are
		// filled and SetActive(true) switches the object on.
		g.SetActive (false);
		var colors = g.AddComponent<CarColors> ();
		colors.select = Level.Make ("select");
		colors.select.AddComponent<RectTransform> ();
		colors.textures = Enumerable.Range (0, 6).Select (i => new Texture2D ()).ToArray ();
		colors.carMesh = new[] { Level.Make ("car1"), Level.Make ("car2") };
		foreach (var car in colors.carMesh) {
			car.AddComponent<MeshRenderer> ();
		}
		g.SetActive (true);
		Host.Step (0.02f);
		Assert.Equal (0, PlayerPrefs.GetInt ("color"));
		// Fetched once, so the later Assert.Same checks need each button to change the texture on
		// this same material.
		var paint = colors.carMesh [1].GetComponent<Renderer> ().sharedMaterial;
		Assert.Same (colors.textures [0], paint.GetTexture ("_MainTex"));

		// The saved index follows button order: Red 0, Green 1, Black 2, Blue 3, White 4, Yellow
		// 5.
		Action[] buttons = { colors.Red, colors.Green, colors.Black, colors.Blue, colors.White, colors.Yellow };
		for (int i = 0; i < 6; i++) {
			buttons [i] ();
			colors.CheckColor ();
			Assert.Equal (i, PlayerPrefs.GetInt ("color"));
			Assert.Same (colors.textures [i], paint.GetTexture ("_MainTex"));
		}
		colors.Blue ();
		colors.CheckColor ();

		Host.Reset ();
		// A saved colour 3 must reach the race car as its textures[3].
		PlayerPrefs.SetInt ("color", 3);
		var drive = Level.Race ().player.GetComponent<PlayerController> ();
		Host.Step (0.02f);
		Assert.Same (drive.textures [3], drive.GetComponent<Renderer> ().sharedMaterial.GetTexture ("_MainTex"));
	}

	/// <summary>
	/// Saved before the shop's first step, so its start reads these values.
	/// </summary>
	static TracksController Shop (int tracks, int coins)
	{
		PlayerPrefs.SetInt ("tracks", tracks);
		PlayerPrefs.SetInt ("coins", coins);
		var shop = Script<TracksController> ();
		Host.Step (0.02f);
		return shop;
	}

	static GameObject Track (TracksController shop, int n, string part)
	{
		return (GameObject)typeof (TracksController).GetField ("track" + n + part).GetValue (shop);
	}

	[Fact]
	public void ShopBuysTheTrackOnSaleOrPlaysNoMoney ()
	{
		// Track 2 costs 100: 250 coins become 150, tracks goes from 2 to 3, track 2 shows as owned
		// and track 3 goes on sale. Then 50 coins cannot buy track 3, so the no-money sound plays
		// and nothing changes.
		var shop = Shop (2, 250);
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

	[Fact]
	public void ShopStartShowsTheTracksBoughtAndTheOneOnSale ()
	{
		// For each saved count, tracks below it show as owned and only the one equal to it is for
		// sale; at 12 none is.
		for (int saved = 2; saved <= 12; saved++) {
			Host.Reset ();
			var shop = Shop (saved, 0);
			for (int n = 2; n <= 11; n++) {
				Assert.Equal (n < saved, Shown (Track (shop, n, "Enabled")));
				Assert.Equal (n == saved, Shown (Track (shop, n, "Buy")));
			}
		}
	}

	[Fact]
	public void ShopPriceBandsDecideWhetherATrackCanBeBought ()
	{
		// Tracks 5, 6, 7, 8 and 11 cost 100, 200, 300, 500 and 500. One coin short, Question plays
		// the no-money sound and Buy does nothing. At the exact price, No closes the question, and
		// Buy leaves 0 coins and offers the next track.
		foreach (var (track, price) in new[] { (5, 100), (6, 200), (7, 300), (8, 500), (11, 500) }) {
			Host.Reset ();
			var shop = Shop (track, price - 1);
			shop.Question ();
			Assert.True (shop.noMoney.isPlaying);
			Assert.False (Shown (Track (shop, track, "Question")));
			shop.Buy ();
			Assert.Equal ((track, price - 1), (PlayerPrefs.GetInt ("tracks"), PlayerPrefs.GetInt ("coins")));

			PlayerPrefs.SetInt ("coins", price);
			shop.noMoney.Stop ();
			shop.Question ();
			Assert.False (shop.noMoney.isPlaying);
			Assert.True (Shown (Track (shop, track, "Question")));
			shop.No ();
			Assert.False (Shown (Track (shop, track, "Question")));
			Assert.True (Shown (Track (shop, track, "Buy")));
			shop.Buy ();
			Assert.Equal ((track + 1, 0), (PlayerPrefs.GetInt ("tracks"), PlayerPrefs.GetInt ("coins")));
			Assert.True (Shown (Track (shop, track, "Enabled")));
			if (track < 11) {
				Assert.True (Shown (Track (shop, track + 1, "Buy")));
			}
		}
	}

	[Fact]
	public void ShopWithEveryTrackBoughtSellsNothing ()
	{
		var shop = Shop (12, 1000);
		shop.Question ();
		shop.Buy ();
		shop.No ();
		Assert.False (shop.noMoney.isPlaying);
		Assert.Equal ((12, 1000), (PlayerPrefs.GetInt ("tracks"), PlayerPrefs.GetInt ("coins")));
		for (int n = 2; n <= 11; n++) {
			Assert.False (Shown (Track (shop, n, "Buy")) || Shown (Track (shop, n, "Question")));
		}
	}

	[Fact]
	public void RateOpensTheStoreOfThePlatformAndKeepsTheAnswer ()
	{
		var stores = new[] {
			(RuntimePlatform.Android, "play.google.com"), (RuntimePlatform.IPhonePlayer, "itunes.apple.com"),
			(RuntimePlatform.WSAPlayerARM, "microsoft.com"), (RuntimePlatform.WP8Player, "microsoft.com"), (RuntimePlatform.LinuxPlayer, null)
		};
		var rate = Script<Rate> ();
		var game = Level.Race ();
		Host.Step (0.02f);
		foreach (var (platform, store) in stores) {
			Application.platform = platform;
			foreach (Action press in new Action[] { rate.RateApp, game.RateApp }) {
				Application.openedURL = null;
				// Set to 2 first, so reading 1 afterwards shows that this press wrote it.
				PlayerPrefs.SetInt ("rate", 2);
				press ();
				Assert.Equal (1, PlayerPrefs.GetInt ("rate"));
				if (store == null) {
					Assert.Null (Application.openedURL);
				} else {
					Assert.Contains (store, Application.openedURL);
				}
			}
		}
		Assert.True (Shown (game.restartButton) && Shown (game.backButton) && Shown (game.shareButton));
		Assert.Equal ("Game Over\nRest in Pixels", game.gameOverText.text);
	}

	[Fact]
	public void RateQuestionAnswersKeepTheFlagAndShowTheButtons ()
	{
		// NeverRemind saves 1 and RemindLater 0; both close the question and show the game-over
		// buttons.
		foreach (var (answer, flag) in new[] { ("NeverRemind", 1), ("RemindLater", 0) }) {
			Host.Reset ();
			var game = Level.Race ();
			Host.Step (0.02f);
			game.rateQuestion.SetActive (true);
			typeof (GameController).GetMethod (answer).Invoke (game, null);
			Assert.Equal (flag, PlayerPrefs.GetInt ("rate"));
			Assert.False (Shown (game.rateQuestion));
			Assert.True (Shown (game.restartButton) && Shown (game.backButton) && Shown (game.shareButton) && Shown (game.money));
			Assert.Equal ("Game Over\nRest in Pixels", game.gameOverText.text);
		}
	}

	[Fact]
	public void EscapeAtGameOverClosesTheRateQuestionOrGoesBackToMenu ()
	{
		// With the rate question up, Escape only closes it and no level loads. With the restart
		// button up, Escape plays the touch sound and loads MainMenu.
		var game = GameOver (g => Shown (g.rateQuestion));
		Press (KeyCode.Escape);
		Assert.False (Shown (game.rateQuestion));
		Assert.True (Shown (game.restartButton) && Shown (game.backButton) && Shown (game.shareButton));
		Assert.Equal ("Game Over\nRest in Pixels", game.gameOverText.text);
		Assert.Null (Application.loadedLevelName);

		game = GameOver (g => Shown (g.restartButton));
		Press (KeyCode.Escape);
		Assert.True (game.touchSound.isPlaying);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AnalyticsLogsTheScreens ()
	{
		// Without a GoogleAnalytics object nothing is logged. Once one exists, the namer logs Main
		// Menu, the shop sets Car Select Menu and a race sets Game.
		Script<TracksController> ();
		Host.Step (0.02f);
		Assert.DoesNotContain ("Analytics", output.ToString ());

		var analytics = Script<GoogleAnalytics> ();
		Script<GoogleAnalyticsScreenNamer> ().googleAnalytics = "Main Menu";
		Script<TracksController> ();
		Host.Step (0.02f);
		Assert.Equal ("Car Select Menu", analytics.screen);
		Assert.Contains ("Analytics screen: Main Menu", output.ToString ());

		Level.Race ().googleAnalytics = "Game";
		Host.Step (0.02f);
		Assert.Equal ("Game", analytics.screen);
	}
}
