/*
 * Checks the pickups during a race. A pickup object gets its script, takes one step, and is then
 * taken either by the player car or by a bolt cloned from the car's WeaponController shot; most
 * tests run both ways through Takers. Tests then advance time and check the bonus text, which car
 * or game components are enabled, ability icons and sliders, and tagged objects spawned or
 * destroyed. The constructor starts a race, and Race() resets and builds a new one, replacing game
 * and player.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PickupTests : SceneTest
{
	/// <summary>
	/// false means the car drives into the pickup; true means a bolt hits it.
	/// </summary>
	static readonly bool[] Takers = { false, true };
	GameController game;
	GameObject player;

	public PickupTests ()
	{
		Race ();
	}

	void Race ()
	{
		Host.Reset ();
		game = Level.Race ();
		player = game.player;
		Host.Step (0.02f);
	}

	/// <summary>
	/// Read from the current player, since Race() replaces the car.
	/// </summary>
	ShieldActivatorButton Button {
		get { return Power<ShieldActivatorButton> (); }
	}

	T Power<T> ()
	{
		return player.GetComponent<T> ();
	}

	static bool On (GameObject g)
	{
		return g.GetComponent<Image> ().enabled && g.GetComponent<MeshRenderer> ().enabled;
	}

	static bool Icon (GameObject icon)
	{
		return icon.GetComponent<Image> ().enabled;
	}

	static int Tagged (string tag)
	{
		return GameObject.FindGameObjectsWithTag (tag).Length;
	}

	/// <summary>
	/// Setup runs before the 0.02 s step, so fields it sets are in place when the pickup's script
	/// starts.
	/// </summary>
	GameObject Pickup<T> (Action<T> setup = null) where T : Component, new()
	{
		var pickup = Level.Make (typeof (T).Name);
		var script = pickup.AddComponent<T> ();
		setup?.Invoke (script);
		Host.Step (0.02f);
		return pickup;
	}

	// The pickup reaches the car, or a bolt reaches the pickup.
	void Take (GameObject pickup, bool byBolt)
	{
		// The bolt is cloned at the origin and handed to Host.Trigger with the pickup.
		Host.Trigger (pickup, byBolt ? UnityEngine.Object.Instantiate (Power<WeaponController> ().shot, Vector3.zero, Quaternion.identity) : player);
	}

	void Take<T> (bool byBolt, Action<T> setup = null) where T : Component, new()
	{
		Take (Pickup (setup), byBolt);
	}

	/// <summary>
	/// Reads the bonus text right after the take, with no step between.
	/// </summary>
	string Says<T> (bool byBolt) where T : Component, new()
	{
		Take<T> (byBolt);
		return game.bonusText.text;
	}

	[Fact]
	public void MessagePickupsShowTheirTextUntilItClears ()
	{
		foreach (var byBolt in Takers) {
			Race ();
			Run (3f);
			Take<AddCoinsText> (byBolt);
			Assert.Equal ("+1", game.coinText.text);
			Run (0.6f);
			Assert.Equal ("", game.coinText.text);
			Assert.Equal ("5 Extra Points", Says<AddFivePointsText> (byBolt));
			Assert.Equal ("10 Extra Points", Says<AddTenPointsText> (byBolt));
			Assert.Equal ("20 Extra Points", Says<AddTwentyPointsText> (byBolt));
			Assert.Equal ("It has nothing! It's empty!!! :(", Says<EmptyBonus> (byBolt));
			Run (2.9f);
			Assert.NotEqual ("", game.bonusText.text);
			Run (0.2f);
			Assert.Equal ("", game.bonusText.text);
		}
	}

	[Fact]
	public void ShieldPickupsPutTheirShieldOnTheCar ()
	{
		foreach (var byBolt in Takers) {
			Race ();
			Assert.Equal ("To Protect and Serve!", Says<EnableShield> (byBolt));
			Assert.Equal ("Big and BadAss Shield!", Says<EnableShieldBig> (byBolt));
			Host.Step (0.02f);
			Assert.False (Power<ShieldSpawnerScript> ().enabled || Power<ShieldBigSpawnerScript> ().enabled);
			// The small shield is parented to PlayerPart, so after the car steers past x = 2 the
			// shield sits at the car's x.
			var shield = GameObject.Find ("Shield(Clone)");
			Assert.Equal ("PlayerPart", shield.transform.parent.name);
			Assert.NotNull (GameObject.Find ("Shield_big(Clone)"));
			Input.axes ["Horizontal"] = 1f;
			Run (0.3f);
			Input.axes ["Horizontal"] = 0f;
			Run (0.1f);
			Assert.True (player.transform.position.x > 2f);
			Assert.Equal (player.transform.position.x, shield.transform.position.x, 3);
			// An enemy hitting the shield destroys both, spares the car and makes the score x 1.
			var enemy = UnityEngine.Object.Instantiate (game.hazards [0], shield.transform.position, Quaternion.identity);
			Host.Step (0.02f);
			Host.Trigger (enemy, shield);
			Host.Step (0.02f);
			Assert.True (enemy == null && shield == null && player != null);
			Assert.Equal ("x 1", game.scoreText.text);

			Take<EnableShield10> (byBolt);
			Assert.Equal ("Unlimited Shield for 10 Sec!!!!", game.bonusText.text);
			Take<EnableShieldBig10> (byBolt);
			Assert.Equal ("BIG and BAD activated!", game.bonusText.text);
			Host.Step (0.02f);
			// Timed shields destroyed by hand are back within 4 s, when both sliders show 6 of
			// their 10 s.
			UnityEngine.Object.Destroy (GameObject.Find ("Shield 10(Clone)"));
			UnityEngine.Object.Destroy (GameObject.Find ("Shield_big 10(Clone)"));
			Run (4f);
			Assert.NotNull (GameObject.Find ("Shield 10(Clone)"));
			Assert.NotNull (GameObject.Find ("Shield_big 10(Clone)"));
			Assert.Equal (6f, game.shieldSmallSlider.value, 1);
			Assert.Equal (6f, game.shieldBigSlider.value, 1);
			Assert.True (Icon (game.shieldSmallIcon) && Icon (game.shieldBigIcon));
			// After 10 s the spawners and icons are off and the sliders are 0.
			Run (6f);
			Assert.False (Power<Shield10SpawnerScript> ().enabled || Power<ShieldBig10SpawnerScript> ().enabled);
			Assert.False (Icon (game.shieldSmallIcon) || Icon (game.shieldBigIcon));
			Assert.Equal ((0f, 0f), (game.shieldSmallSlider.value, game.shieldBigSlider.value));
			Assert.Equal ("", game.bonusText.text);
			// Once the time is over, a destroyed clone stays gone.
			UnityEngine.Object.Destroy (GameObject.Find ("Shield 10(Clone)"));
			Run (0.1f);
			Assert.Null (GameObject.Find ("Shield 10(Clone)"));
		}
	}

	[Fact]
	public void WeaponPickupsArmTheCarForTenSeconds ()
	{
		foreach (var byBolt in Takers) {
			Race ();
			var gun = GameObject.Find ("gun").GetComponent<MeshRenderer> ();
			var saber = GameObject.Find ("saber").GetComponent<MeshRenderer> ();
			Assert.Equal ("Space Shooooteeeer!!!!", Says<EnableSpaceShooter> (byBolt));
			// One second of firing adds 8 to 10 bolts, always an even number, and the slider reads
			// 9. After 10.1 s the gun, icon and WeaponController are off and no more bolts appear.
			int bolts = Tagged ("Bolt");
			Run (1f);
			Assert.InRange (Tagged ("Bolt") - bolts, 8, 10);
			Assert.Equal (0, (Tagged ("Bolt") - bolts) % 2);
			Assert.True (gun.enabled && Icon (game.shooterIcon));
			Assert.Equal (9f, game.shooterSlider.value, 1);
			Run (9.1f);
			Assert.False (Power<WeaponController> ().enabled || gun.enabled || Icon (game.shooterIcon));
			bolts = Tagged ("Bolt");
			Run (1f);
			Assert.Equal (bolts, Tagged ("Bolt"));

			Assert.Equal ("Lasersaaabeeer!!!!", Says<EnableLightsaber> (byBolt));
			Host.Step (0.02f);
			Assert.True (saber.enabled && Icon (game.saberIcon));
			// A destroyed lightsaber is back within 4 s, one at a time, with 6 s left. By 10.1 s
			// none remains, and the saber, icon and RespawnerScript are off.
			UnityEngine.Object.Destroy (GameObject.Find ("Lightsaber(Clone)"));
			Run (4f);
			Assert.Equal (1, Tagged ("Lightsaber"));
			Assert.Equal (6f, game.saberSlider.value, 1);
			Run (6.1f);
			Assert.Equal (0, Tagged ("Lightsaber"));
			Assert.False (Power<RespawnerScript> ().enabled || saber.enabled || Icon (game.saberIcon));
		}
	}

	[Fact]
	public void ShrinkPickupsShrinkTheCarOrTheEnemiesThenGrowThemBack ()
	{
		foreach (var byBolt in Takers) {
			Race ();
			// A shield taken first shows that the shrink reaches it too.
			Take<EnableShield> (false);
			Host.Step (0.02f);
			var shield = GameObject.Find ("Shield(Clone)");
			Take<AddPlayerScalerScript> (byBolt);
			// After 3.1 s the car and shield are at half scale with pitch 3 and the slider reads
			// 10.9, so the effect lasts 14 s. Sizes are back at 13.1 s, but the script stays on
			// until 14.1 s.
			Run (3.1f);
			Assert.Equal ((0.5f, 0.5f), (player.transform.localScale.x, shield.transform.localScale.x));
			Assert.Equal ((3f, 3f), (player.GetComponent<AudioSource> ().pitch, shield.GetComponent<AudioSource> ().pitch));
			Assert.Equal (10.9f, game.scaleSlider.value, 1);
			Assert.True (Icon (game.scalerIcon));
			Run (10f);
			Assert.Equal ((1f, 1f), (player.transform.localScale.x, player.GetComponent<AudioSource> ().pitch));
			Assert.True (Power<PlayerScaler> ().enabled);
			Run (1f);
			Assert.False (Power<PlayerScaler> ().enabled || Icon (game.scalerIcon));

			Race ();
			// 1.1 s in, an enemy exists to shrink; it follows the same 3.1, 13.1 and 14.1 s marks.
			Run (1.1f);
			var enemy = GameObject.FindWithTag ("Enemy");
			Take<AddScalerScript> (byBolt);
			Assert.Equal ("What are thoose?!", game.bonusText.text);
			Run (3.1f);
			Assert.Equal ((0.5f, 3f), (enemy.transform.localScale.x, enemy.GetComponent<AudioSource> ().pitch));
			Assert.True (Icon (game.enemyScalerIcon) && game.enemyScalerSlider.value > 0f);
			Run (10f);
			Assert.Equal ((1f, 1f), (enemy.transform.localScale.x, enemy.GetComponent<AudioSource> ().pitch));
			Run (1f);
			Assert.False (game.GetComponent<EnemyScaler> ().enabled || Icon (game.enemyScalerIcon));
			Assert.Equal ("", game.bonusText.text);
		}
		// A second one, taken a second after the first ended, runs its time.
		Run (0.9f);
		var next = GameObject.FindWithTag ("Enemy");
		Take<AddScalerScript> (false);
		Run (3.1f);
		Assert.True (game.GetComponent<EnemyScaler> ().enabled && Icon (game.enemyScalerIcon));
		Assert.Equal (0.5f, next.transform.localScale.x);
	}

	[Fact]
	public void NoEnemiesPickupStopsTheWavesForItsTime ()
	{
		var disabler = game.GetComponent<EnemySpawnDisabler> ();
		foreach (var byBolt in Takers) {
			Race ();
			disabler = game.GetComponent<EnemySpawnDisabler> ();
			Run (1.1f);
			// With a 5 s wait, no enemy appears for 4.8 s and 0.1 to 0.3 s remain on the slider.
			// By 6.3 s enemies return and the disabler is off.
			Take<AddSpawnDisabler> (byBolt, pickup => pickup.setStartWait = 5f);
			Assert.Equal ("No enemies, no problems.", game.bonusText.text);
			int hazards = Tagged ("Enemy");
			Run (4.8f);
			Assert.Equal (hazards, Tagged ("Enemy"));
			Assert.InRange (game.enemyDisablerSlider.value, 0.1f, 0.3f);
			Assert.True (disabler.enabled && Icon (game.disablerIcon));
			Run (1.5f);
			Assert.True (Tagged ("Enemy") > hazards);
			Assert.False (disabler.enabled || Icon (game.disablerIcon));
		}
		// A 60 s pause ends when an enemy reaches the car: the disabler is off within 0.1 s. 6 s
		// later the restart button or rate question shows, or a bonus coin exists.
		Take<AddSpawnDisabler> (false, pickup => pickup.setStartWait = 60f);
		Host.Trigger (GameObject.FindWithTag ("Enemy"), player);
		Run (0.1f);
		Assert.False (disabler.enabled);
		Run (6f);
		Assert.True (Shown (game.restartButton) || Shown (game.rateQuestion) || GameObject.FindWithTag ("BonusCoin") != null);
	}

	[Fact]
	public void DriftPickupDriftsForSixteenSecondsThenPutsEverythingBack ()
	{
		foreach (var byBolt in Takers) {
			Race ();
			var drive = Power<PlayerController> ();
			var left = GameObject.Find ("SkidmarkLeft").GetComponent<Spawner> ();
			Take<DriftEnabler> (byBolt);
			Assert.Equal ("DRIFT KIIIING !!!1! one!!!", game.bonusText.text);
			// Drift sets drift -1, burnout wait 0, sensity 0.001 and drifterBonus, flashes to
			// alpha 1 (back to 0 by 0.2 s) and parents the song to PlayerPart. It is still on at
			// 15.9 s and off at 16.1 s, with 1, 0.2, 0.05 and false restored.
			Assert.Equal ((-1f, 0f, 0.001f, true), (drive.drift, left.burnoutWaitTime, left.sensity, left.drifterBonus));
			Assert.Equal (1f, game.flash.alpha);
			Assert.Equal ("PlayerPart", GameObject.Find ("Song(Clone)").transform.parent.name);
			Run (0.2f);
			Assert.Equal (0f, game.flash.alpha);
			Run (15.7f);
			Assert.True (Power<DriftBonus> ().enabled);
			Run (0.2f);
			Assert.False (Power<DriftBonus> ().enabled);
			Assert.Equal ((1f, 0.2f, 0.05f, false), (drive.drift, left.burnoutWaitTime, left.sensity, left.drifterBonus));
		}
	}

	[Fact]
	public void EpicPackSwitchesTheAbilitiesOnInTwoStages ()
	{
		foreach (var byBolt in Takers) {
			Race ();
			var gun = GameObject.Find ("gun").GetComponent<MeshRenderer> ();
			var saber = GameObject.Find ("saber").GetComponent<MeshRenderer> ();
			// The first pack turns on the weapon, gun and both timed shields only; a second pack
			// adds the scaler, respawner, saber and enemy scaler.
			Assert.Equal ("EPIC BONUS PACK!!!!", Says<AddEpicPacketText> (byBolt));
			Assert.True (Power<WeaponController> ().enabled && gun.enabled && Power<ShieldBig10SpawnerScript> ().enabled && Power<Shield10SpawnerScript> ().enabled);
			Assert.False (Power<PlayerScaler> ().enabled || Power<RespawnerScript> ().enabled || saber.enabled);
			Take<AddEpicPacketText> (byBolt);
			Assert.True (Power<PlayerScaler> ().enabled && Power<RespawnerScript> ().enabled && saber.enabled && game.GetComponent<EnemyScaler> ().enabled);
		}
	}

	[Fact]
	public void ReloadGivesTheAbilityButtonItsUsesBack ()
	{
		var button = Power<ShieldActivatorButton> ();
		foreach (var byBolt in Takers) {
			// Both takes happen in the constructor's race. Reload resets count 4 to 0 with label
			// 3x, Reload10 resets count 11 to 0 with label 10x, and each shows the hidden button
			// again.
			button.count = 4;
			button.shieldButton.SetActive (false);
			Assert.Equal ("Reloaded ! ! ! !", Says<Reload> (byBolt));
			Assert.Equal ((0, "3x", true), (button.count, button.shieldButtonText.text, Shown (button.shieldButton)));
			button.count = 11;
			button.shieldButton.SetActive (false);
			Take<Reload10> (byBolt);
			Assert.Equal ((0, "10x", true), (button.count, button.shieldButtonText.text, Shown (button.shieldButton)));
		}
	}

	[Fact]
	public void ClearingPickupsBlowUpEnemiesOrBonusesOrBoth ()
	{
		foreach (var byBolt in Takers) {
			Race ();
			Run (3f);
			// DestroyEnemy clears enemies but leaves bonuses and makes an explosion.
			// DestroyBonuses clears bonuses, and a second later the score equals the sum of their
			// scoreValue. DestroyAll removes every enemy and bonus present.
			var boom = Pickup<DestroyEnemy> ();
			var bonuses = GameObject.FindGameObjectsWithTag ("Bonuses");
			Assert.True (Tagged ("Enemy") > 0 && bonuses.Length > 0);
			Take (boom, byBolt);
			Assert.Equal ("BOOM!", game.bonusText.text);
			Host.Step (0.02f);
			Assert.Equal (0, Tagged ("Enemy"));
			Assert.All (bonuses, b => Assert.True (b != null));
			Assert.NotNull (GameObject.Find ("Explosion(Clone)"));
			var yummy = Pickup<DestroyBonuses> ();
			int worth = GameObject.FindGameObjectsWithTag ("Bonuses").Sum (b => b.GetComponent<BonusCollider> ().scoreValue);
			Take (yummy, byBolt);
			Assert.Equal ("Yummy!", game.bonusText.text);
			Host.Step (0.02f);
			Assert.Equal (0, Tagged ("Bonuses"));
			Run (1f);
			Assert.Equal ("x " + worth, game.scoreText.text);
			Run (2f);
			Assert.True (Tagged ("Enemy") > 0 && Tagged ("Bonuses") > 0);
			var all = GameObject.FindGameObjectsWithTag ("Enemy").Concat (GameObject.FindGameObjectsWithTag ("Bonuses")).ToArray ();
			Assert.Equal ("BIG BOOM!", Says<DestroyAll> (byBolt));
			Host.Step (0.02f);
			Assert.All (all, g => Assert.True (g == null));
		}
	}

	// Three presses, each while the car's ability is idle; pressing while it is busy or spent does nothing.
	void ThreeUses (Action press, Func<bool> busy, Action end)
	{
		Race ();
		var button = Power<ShieldActivatorButton> ();
		Assert.True (Shown (button.shieldButton));
		// The expected label after each use. A press while busy leaves count and label alone;
		// after three uses count is 4, the button is hidden, and a fourth press starts nothing.
		foreach (var label in new[] { "2x", "1x", "1x" }) {
			game.tutorial.SetActive (true);
			press ();
			Host.Step (0.02f);
			Assert.True (busy ());
			Assert.False (Shown (game.tutorial));
			int count = button.count;
			press ();
			Assert.Equal ((count, label), (button.count, button.shieldButtonText.text));
			end ();
			Assert.False (busy ());
		}
		Assert.Equal (4, button.count);
		Assert.False (Shown (button.shieldButton));
		press ();
		Host.Step (0.02f);
		Assert.False (busy ());
	}

	[Fact]
	public void AbilityButtonSpendsTheCarsUses ()
	{
		Func<string, bool> exists = name => GameObject.Find (name) != null;
		Action<string> destroy = name => {
			UnityEngine.Object.Destroy (GameObject.Find (name));
			Host.Step (0.02f);
		};
		// Car1 and Car4 shields end when their clone is destroyed by hand; Car2 and Car3 run out
		// after 10.1 s and Car5 after 14.1 s.
		ThreeUses (() => Button.Car1weapon (), () => exists ("Shield(Clone)"), () => destroy ("Shield(Clone)"));
		ThreeUses (() => Button.Car2weapon (), () => Power<WeaponController> ().enabled, () => Run (10.1f, 0.1f));
		ThreeUses (() => Button.Car3weapon (), () => Power<Shield10SpawnerScript> ().enabled, () => Run (10.1f, 0.1f));
		ThreeUses (() => Button.Car4weapon (), () => exists ("Shield_big(Clone)"), () => destroy ("Shield_big(Clone)"));
		ThreeUses (() => Button.Car5weapon (), () => Power<PlayerScaler> ().enabled, () => Run (14.1f, 0.1f));

		Race ();
		var button = Button;
		// Tank fires one bolt per press, and the label counts down from 9x to 1x, staying 1x on
		// the last press. Then count is 11, the button is hidden, and an eleventh press fires
		// nothing.
		for (int left = 9; left >= 0; left--) {
			button.Tank ();
			Assert.Equal (10 - left, Tagged ("Bolt"));
			Assert.Equal (left == 0 ? "1x" : left + "x", button.shieldButtonText.text);
		}
		Assert.Equal (11, button.count);
		Assert.False (Shown (button.shieldButton));
		button.Tank ();
		Assert.Equal (10, Tagged ("Bolt"));
	}

	[Fact]
	public void SkidmarksBurnoutAndStoplightFollowTheCar ()
	{
		var left = GameObject.Find ("SkidmarkLeft").GetComponent<Spawner> ();
		var light = left.stoplight.GetComponent<MeshRenderer> ();
		// Steering right for 0.2 s leaves skidmarks and plays the burnout at pitch 0.9 to 1.2;
		// going straight stops it within 1 s.
		Input.axes ["Horizontal"] = 1f;
		Run (0.2f);
		Assert.NotNull (GameObject.Find ("Skidmark(Clone)"));
		Assert.True (left.burnout.isPlaying);
		Assert.InRange (left.burnout.pitch, 0.9f, 1.2f);
		Input.axes ["Horizontal"] = 0f;
		Run (1f);
		Assert.False (left.burnout.isPlaying);
		// Vertical -3 lights the stoplight within 0.1 s; 0 turns it off.
		Input.axes ["Vertical"] = -3f;
		Run (0.1f);
		Assert.True (light.enabled);
		Input.axes ["Vertical"] = 0f;
		Run (0.1f);
		Assert.False (light.enabled);
		// drifterBonus raises the burnout volume from 0.25 to 0.35 within one step.
		left.drifterBonus = true;
		Host.Step (0.02f);
		Assert.Equal (0.35f, left.burnout.volume);
		left.drifterBonus = false;
		Host.Step (0.02f);
		Assert.Equal (0.25f, left.burnout.volume);
	}
}
