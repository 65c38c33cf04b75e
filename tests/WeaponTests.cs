/*
 * Runs the player's weapon, the weapon shop and the upgrade view through game frames, and checks
 * their effects on probe props, coins, saved data and UI labels. A weapon is chosen through
 * WeaponData before GameModule.startGame, and Host.Frame or Host.RunFor moves time on so that
 * swings and hits land. Damage is read as the drop from each probe's 1000 health.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WeaponTests : GameTest {
	/// <summary>
	/// The weapon is picked before startGame and looked up only after one Host.Frame, the same
	/// order the start test uses to find it.
	/// </summary>
	private static Weapon startWith(WeaponType _type) {
		WeaponData.currentWeapon = _type;
		GameModule.startGame();
		Host.Frame();
		return GameModule.player.GetComponentInChildren<Weapon>();
	}

	/// <summary>
	/// Probes sit on the z axis at height 1, and 1000 health leaves every hit in these tests
	/// readable as a difference.
	/// </summary>
	private static PropHealth prop(float _z) {
		GameObject go = new GameObject("Probe");
		go.transform.position = new Vector3(0f, 1f, _z);
		PropHealth health = go.AddComponent<PropHealth>();
		health.maxHealth = health.currentHealth = 1000;
		return health;
	}

	private static UILabel label(WeaponCard _card, string _child) {
		return _card.transform.Find(_child).GetComponent<UILabel>();
	}

	[Fact]
	public void aStartedGamesWeaponHitsThePropsInReachAfterItsFrame() {
		startScene();
		GameModule.startGame();
		Host.Frame();
		Weapon weapon = GameModule.player.GetComponentInChildren<Weapon>();
		Assert.Equal("NerfBat(Clone)", weapon.name);
		Assert.Equal(2, GameModule.player.GetComponentsInChildren<DamagePoint>().Length);
		// Damage reads 20 at z 2, 10 at z 6 and none at z 6.5, so the hit weakens with distance
		// and stops before 6.5.
		PropHealth centre = prop(2f), edge = prop(6f), outside = prop(6.5f);

		weapon.Attack();
		// The hit and its swing sound land between 0.45 and 0.55 seconds after Attack, not at the
		// call.
		Host.RunFor(0.45f);
		Assert.DoesNotContain("NerfBatSwing", AudioController.played);
		Assert.Equal(1000, centre.currentHealth);
		Host.RunFor(0.1f);
		Assert.Contains("NerfBatSwing", AudioController.played);
		Assert.Equal(980, centre.currentHealth);
		Assert.Equal(990, edge.currentHealth);
		Assert.Equal(1000, outside.currentHealth);
	}

	[Fact]
	public void damageFallsOffAndScalesInStarModeAndOutsideNormalMode() {
		startScene();
		Weapon weapon = startWith(WeaponType.NerfBat);
		PropHealth centre = prop(2f), middle = prop(4f);
		// A two-second star bonus lifts the hit at z 2 from 20 to 60 and gives 45 at z 4; 2.5
		// seconds later the bonus has ended and the hit is 20 again.
		StarMode.startBonus(2f);
		weapon.Attack();
		Host.RunFor(1f);
		Assert.Equal(940, centre.currentHealth);
		Assert.Equal(955, middle.currentHealth);
		Host.RunFor(1.5f);
		weapon.Attack();
		Host.RunFor(1f);
		Assert.Equal(920, centre.currentHealth);

		// In Endless mode the FloorLamp takes 40 at both z 2 and z 6.
		Lantalin.gameMode = GameMode.Endless;
		weapon = startWith(WeaponType.FloorLamp);
		PropHealth edge = prop(6f);
		weapon.Attack();
		Host.RunFor(1.1f);
		Assert.Equal(880, centre.currentHealth);
		Assert.Equal(960, edge.currentHealth);
		// The 0.8 of the mode comes back when a star bonus ends.
		StarMode.startBonus(1f);
		Host.RunFor(1.5f);
		weapon.Attack();
		Host.RunFor(1.1f);
		Assert.Equal(840, centre.currentHealth);
	}

	[Fact]
	public void oneComboQueuesWhileAnAttackPlaysAndGameEndAbortsIt() {
		startScene();
		Weapon weapon = startWith(WeaponType.NerfBat);
		PropHealth centre = prop(2f);
		List<bool> completed = new List<bool>();
		List<int> started = new List<int>();
		weapon.AttackStarted += started.Add;
		weapon.AttackCompleted += delegate(bool _queued) {
			completed.Add(_queued);
			if (_queued) {
				weapon.ComboAttack();
			}
		};
		// Three Attack calls queue one combo: the first attack completes with true near 0.8
		// seconds, the handler starts the combo, and the combo completes with false, so the starts
		// are 0 then 1 and the damage totals 60.
		weapon.Attack();
		weapon.Attack();
		weapon.Attack();
		Host.RunFor(0.78f);
		Assert.Empty(completed);
		Host.RunFor(0.05f);
		Assert.Equal(new[] { true }, completed);
		Host.RunFor(1f);
		Assert.Equal(new[] { true, false }, completed);
		Assert.Equal(new[] { 0, 1 }, started);
		Assert.Equal(940, centre.currentHealth);

		// Ending the game 0.2 seconds into an attack cancels it with no hit and no completion
		// event, and allowMoment is true again, so the next attack hits for 20.
		weapon.Attack();
		Host.RunFor(0.2f);
		GameModule.endGame();
		Host.RunFor(1f);
		Assert.Equal(940, centre.currentHealth);
		Assert.Equal(2, completed.Count);
		Assert.True(weapon.allowMoment());
		weapon.Attack();
		Host.RunFor(0.55f);
		Assert.Equal(920, centre.currentHealth);
	}

	[Fact]
	public void slowerWeaponsHitLaterAndAfterBlastsFollowTheirDamagePoint() {
		startScene();
		Weapon weapon = startWith(WeaponType.FloorMachine);
		// With the player at (3, 2, 0) the explosion appears at (3, 1, 2), so its place moves with
		// the player.
		GameModule.player.transform.position = new Vector3(3f, 2f, 0f);
		Camera camera = Camera.main;
		weapon.Attack();
		// The FloorMachine swing sounds between 0.85 and 0.95 seconds, and the shake and explosion
		// follow by 1.15 seconds.
		Host.RunFor(0.85f);
		Assert.DoesNotContain("FloorMachineSwing", AudioController.played);
		Host.RunFor(0.1f);
		Assert.Contains("FloorMachineSwing", AudioController.played);
		Assert.Null(camera.GetComponent<CameraShake>());
		Assert.Null(GameObject.Find("HammerExplosion(Clone)"));
		Host.RunFor(0.2f);
		Assert.NotNull(camera.GetComponent<CameraShake>());
		Assert.Equal(new Vector3(3f, 1f, 2f), GameObject.Find("HammerExplosion(Clone)").transform.position);

		// After-blast components on an object that has no weapon are gone after one frame.
		GameObject loose = new GameObject("Loose");
		loose.AddComponent<AfterBlast>();
		loose.AddComponent<AfterBlastCameraShake>();
		Host.Frame();
		Assert.Null(loose.GetComponent<AfterBlast>());
		Assert.Null(loose.GetComponent<AfterBlastCameraShake>());
	}

	[Fact]
	public void theShopSellsTheNextWeaponThroughTheDialog() {
		startScene();
		// With 600 coins the 500 card is bought through the dialog, which leaves 100, makes
		// CricketBat current and saves "3:2" with two weapons bought.
		CoinModule.addCoins(600);
		WeaponView view = WeaponView.createPrefabInstance();
		Host.Frame();
		Assert.Same(GameObject.Find("NGUI Root").transform, view.transform.parent);
		WeaponCard[] cards = view.getWeaponCards();
		Assert.Equal("SELECTED", label(cards[0], "Cost").text);
		Assert.Equal("$500", label(cards[1], "Cost").text);
		Assert.False(label(cards[2], "Cost").enabled);

		cards[1].UI_OnPressed();
		Assert.Equal("Buy for 500 Coins?", NativeDialog.current.title);
		NativeDialog.Press(true);
		Assert.Equal(100, CoinModule.getBalance());
		Assert.Equal(WeaponType.CricketBat, WeaponData.currentWeapon);
		Assert.Equal("3:2", SaveManager.loadValueString("weapondata", false));
		Assert.Contains("WeaponUnlock", AudioController.played);
		Assert.Equal("SELECTED", label(cards[1], "Cost").text);
		Assert.False(label(cards[0], "Cost").enabled);
		Assert.Equal("$1000", label(cards[2], "Cost").text);
		GameObject unlock = cards[1].transform.Find("Effects/Unlock").gameObject;
		Assert.True(unlock.GetComponent<ParticleSystem>().isPlaying);

		view.hide();
		Assert.False(view.gameObject.activeSelf);
		Assert.False(unlock.activeSelf);
		Assert.All(cards, c => Assert.False(c.gameObject.activeSelf));
		view.show();
		Assert.All(cards, c => Assert.True(c.gameObject.activeInHierarchy));
	}

	[Fact]
	public void shopCardsFollowTheirOrderAndPressesFollowTheirState() {
		SaveManager.saveValue("weapondata", "5:3", false);
		startScene();
		WeaponView view = WeaponView.createPrefabInstance();
		WeaponView roomy = WeaponView.createPrefabInstance();
		// The 1200-wide clip region fits every card, so that view disables scrolling, while the
		// default view scrolls with bounds starting at x -400.
		roomy.GetComponent<UIPanel>().finalClipRegion = new Vector4(0f, 0f, 1200f, 400f);
		Host.Frame();
		WeaponCard[] cards = view.getWeaponCards();
		UIScrollView scroll = view.GetComponentInChildren<UIScrollView>();
		Assert.True(scroll.enabled);
		Assert.Equal(-400f, scroll.bounds.min.x, 3);
		Assert.False(roomy.GetComponentInChildren<UIScrollView>().enabled);

		Assert.Equal(view.bgSelected, cards[2].transform.Find("Background").GetComponent<UISprite>().color);
		Assert.Equal(new Vector3(2.6f, 2.6f, 2.6f), cards[2].transform.Find("Visual").localScale);
		Assert.True(cards[2].GetComponentInChildren<ParticleSystem>().isPlaying);
		Assert.Equal(view.weaponAvailable, cards[1].transform.Find("Visual").GetComponent<Renderer>().material.color);
		Assert.Equal(new Vector3(2f, 2f, 2f), cards[1].transform.Find("Visual").localScale);
		Assert.Equal("$2500", label(cards[3], "Cost").text);
		Assert.Equal(view.textUnavailable, label(cards[4], "Name").color);

		int noCoins = 0;
		System.Action<PEventObject> onNoCoins = delegate { noCoins++; };
		Lantalin.addEventListener(PEvent.NoCoins, onNoCoins);
		// Without coins the next card raises PEvent.NoCoins and opens no dialog, and a card beyond
		// it only plays ButtonLocked.
		cards[3].UI_OnPressed();
		Lantalin.removeEventListener(PEvent.NoCoins, onNoCoins);
		Assert.Equal(1, noCoins);
		Assert.Null(NativeDialog.current);
		cards[4].UI_OnPressed();
		Assert.Contains("ButtonLocked", AudioController.played);

		CoinModule.addCoins(3000);
		// While the buy dialog is open, pressing another card changes nothing, and declining keeps
		// the coins, the count of 3 and the price.
		cards[3].UI_OnPressed();
		cards[0].UI_OnPressed();
		Assert.Equal(WeaponType.FloorLamp, WeaponData.currentWeapon);
		NativeDialog.Press(false);
		Assert.Equal(3000, CoinModule.getBalance());
		Assert.Equal(3, WeaponData.weaponsPurchased);
		Assert.Equal("$2500", label(cards[3], "Cost").text);

		cards[0].UI_OnPressed();
		Assert.Equal(WeaponType.NerfBat, WeaponData.currentWeapon);
		Assert.Equal("4:3", SaveManager.loadValueString("weapondata", false));
		Assert.False(label(cards[2], "Cost").enabled);
		Assert.False(cards[2].GetComponentInChildren<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void weaponDataLoadsItsTwoFieldsOrFallsBackToTheNerfBat() {
		WeaponData.currentWeapon = WeaponType.FloorMachine;
		WeaponData.weaponsPurchased = 4;
		WeaponData.saveWeaponData();
		WeaponData.currentWeapon = WeaponType.DEFAULT;
		WeaponData.loadWeaponData();
		Assert.Equal(WeaponType.FloorMachine, WeaponData.currentWeapon);
		Assert.Equal(4, WeaponData.weaponsPurchased);

		// An empty string, three fields or one field all reset to the NerfBat with one weapon
		// bought.
		foreach (string data in new[] { "", "7:5:1", "7" }) {
			SaveManager.saveValue("weapondata", data, false);
			WeaponData.currentWeapon = WeaponType.MorningStar;
			WeaponData.loadWeaponData();
			Assert.Equal(WeaponType.NerfBat, WeaponData.currentWeapon);
			Assert.Equal(1, WeaponData.weaponsPurchased);
		}
	}

	[Fact]
	public void theUpgradeViewShowsEachCardBoughtOrAtItsPriceAndTheMoveSpeedUpgradeCounts() {
		startScene();
		// Saving "wsm" as true before show makes the first upgrade read BOUGHT while the others
		// keep their prices.
		ResourcesHelper.LoadAndInstantiate("Views/UpgradeView");
		UpgradeView.hide();
		Assert.False(UpgradeView.instance.gameObject.activeSelf);
		SaveManager.saveValue("wsm", true);
		UpgradeView.show();
		GameObject view = UpgradeView.instance.gameObject;
		Assert.True(view.activeSelf);
		UILabel[] prices = view.GetComponentsInChildren<UILabel>();
		Assert.Equal(new[] { "BOUGHT", "$400", "$800" }, System.Array.ConvertAll(prices, p => p.text));

		startWith(WeaponType.NerfBat);
		// That bought upgrade sets the move-speed modifier to 1.2 in a new game.
		Assert.Equal(1.2f, GameModule.player.GetComponent<PlayerSpeed>().weaponMoveSpeedModifier, 4);
	}
}
