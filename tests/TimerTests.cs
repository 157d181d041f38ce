/*
 * Drives the upgrade and super timers through the UI as a player would: each test loads scene 7
 * with Play.Start, places a turret, selects its tile and presses buttons, then advances the clock
 * with Host.Run, Host.Step or Play.Until and checks money, button state and counter text.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TimerTests
{
	// On the purchase menu, which is hidden while the command menu shows.
	static Text Counter { get { return Play.Level.PurchaseMenu.GetComponent<CountDownUpgrade>().UpgradeCounters[0]; } }
	/// <summary>
	/// Read through Play.Level on each access, so it follows the current test's scene.
	/// </summary>
	static Button UpgradeButton { get { return Play.Level.UpgradeButton.GetComponent<Button>(); } }

	/// <summary>
	/// The upgrade charge shown in Cost must equal the drop in Money, e.g. KelvinGun shows $225 and
	/// Money falls by 225.
	/// </summary>
	[Theory]
	[InlineData("KelvinGun", 225)]
	[InlineData("Electromagnetic", 270)]
	public void AnUpgradeIsPricedFromTheTurretsOwnCost(string kind, int price)
	{
		Play.Start(7);
		Play.Level.UpdateMoney(5000);
		Assert.NotNull(Play.Place(kind, 3, 1));
		Player.ClickTile(3, 1, false);
		Assert.Equal("$" + price, Play.Text("Cost"));
		int money = Play.Level.Money;
		Player.Press("Upgrade");
		Assert.Equal(money - price, Play.Level.Money);
	}

	[Fact]
	public void UpgradingATurretWaitsSilentlyThenRaisesItsLevel()
	{
		Play.Start(7);
		GameObject gun = Play.Place("RailGun", 3, 1);
		RailGun railGun = gun.GetComponent<RailGun>();
		AudioSource audio = gun.GetComponent<AudioSource>();
		Player.ClickTile(3, 1, false);
		// Short of money: the refusal sound, and nothing changes.
		Play.Level.UpdateMoney(-100);
		Player.Press("Upgrade");
		Assert.Equal(Play.Level.SoundList[0], Play.Level.GetComponent<AudioSource>().Played.Last());
		Assert.Equal(1, railGun.UpgradeLevel);
		Assert.False(railGun.UpgradeInProgress);
		Play.Level.UpdateMoney(100);
		// Waiting for a target means the rail gun would be firing, so the unchanged shot count
		// below shows the upgrade silences it.
		Play.Until(() => railGun.TargetEnemy != null, 10);
		Player.Press("Upgrade");
		Assert.Equal(50, Play.Level.Money);
		Assert.True(railGun.UpgradeInProgress);
		Assert.False(UpgradeButton.interactable);
		// The counter reads 5, then 1 after 4.3 s, counting whole seconds; the upgrade ends within
		// the next second.
		Assert.Equal("5", Counter.text);
		int shots = audio.Played.Count;
		Host.Run(4.3f);
		Assert.Equal(shots, audio.Played.Count);
		Assert.Equal("1", Counter.text);
		Play.Until(() => !railGun.UpgradeInProgress, 1);
		Assert.Equal(2, railGun.UpgradeLevel);
		Assert.Equal(33, gun.GetComponent<SphereCollider>().radius, 3);
		Assert.Equal(Play.Level.Level2Turret.g, Play.Hex(3, 1).GetComponentsInChildren<SpriteRenderer>().Single(s => s.tag == "UpgradeGraphic").color.g);
		Assert.True(UpgradeButton.interactable);
		Assert.True(Play.Level.RangeButton.GetComponent<Button>().interactable);
		// The counter clears one step after the upgrade ends, not in the same frame.
		Host.Step(0.02f);
		Assert.Equal("", Counter.text);
		// Level 5 is the last.
		Play.Level.UpdateMoney(5000);
		// Three more upgrades take it from 2 to 5, after which the button, Cost text and Press all
		// refuse.
		Play.Upgrade(3, 1, 3);
		Assert.Equal(5, railGun.UpgradeLevel);
		Assert.False(UpgradeButton.interactable);
		Assert.False(Play.Find<Text>("Cost").enabled);
		Assert.False(Player.Press("Upgrade"));
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// The cooldown shows 45, then 35 after 10 s; reselecting the turret must not re-enable the
	/// button, and 35 more seconds clear the flag and text.
	/// </summary>
	[Fact]
	public void ASuperStartsItsKindsCooldown()
	{
		Play.Start(7);
		Play.Level.UpdateMoney(5000);
		Play.Place("RailGun", 3, 1);
		Play.Upgrade(3, 1, 4);
		Button super = Play.Find<Button>("Super Railgun");
		Assert.True(super.interactable);
		Player.Press("Super Railgun");
		CountDown countDown = Play.Level.PrimaryUI.GetComponent<CountDown>();
		Assert.True(countDown.RailgunCoolDown);
		Assert.False(super.interactable);
		Assert.Equal("45", Play.Text("RailgunSuperCounter"));
		Host.Run(10);
		Assert.Equal("35", Play.Text("RailgunSuperCounter"));
		Player.ClickTile(3, 1, false);
		Assert.False(super.interactable);
		Host.Run(35);
		Assert.False(countDown.RailgunCoolDown);
		Assert.Equal("", Play.Text("RailgunSuperCounter"));
		Assert.True(super.interactable);
		Assert.Empty(Host.Errors);
	}
}
