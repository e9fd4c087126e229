using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What the garage, store, promo and reward tests share: money as the player earns it (in DEVELOPMENT, for the test button), and notifications as read.</summary>
public abstract class ShopTest : GameTest {

	protected ShopTest() : base(true) { }

	protected static int Money { get { return DataCenter.Instance.gameData.totalMoney; } }

	static UI_NotificationManager Notes { get { return UI_MainManager.Instance.uiNotificationManager; } }

	/// <summary>Waits out the notifications on screen (the welcome reward's at the first start).</summary>
	protected void Quiet() {
		for (int i = 0; i < 400 && Notes.isShowingNotification; i++) Wait(0.1f);
	}

	/// <summary>Clicks once the screen is free of notifications; returns the notification the click brings up ("" if none).</summary>
	protected string ClickNotice(string name) {
		Quiet();
		Click(name);
		Wait(0.6f);
		if (!Notes.isShowingNotification) return "";
		return string.Join(" | ", Show().Split('\n').Where(l => l.StartsWith("LabelNotification")));
	}

	/// <summary>Types a code on the PROMO menu (open) and checks it; returns the notification.</summary>
	protected string Promo(string code) {
		Do("type UIInput_PROMO " + code);
		return ClickNotice("BtnPromo_CHECK");
	}

	/// <summary>Promo codes typed on the PROMO menu, from HOME and back.</summary>
	protected void EarnByPromo(params string[] codes) {
		Click("BtnMenu_PROMO");
		foreach (string code in codes) {
			Do("type UIInput_PROMO " + code);
			Click("BtnPromo_CHECK");
		}
		Click("BtnActionGame_MENU_BACK");
	}

	/// <summary>The test menu's give-money button (a million), from HOME and back.</summary>
	protected void EarnByTestButton() {
		Click("BtnMenu_TEST");
		Click("BtnTest_GIVE_MONEY");
		Click("BtnActionGame_MENU_BACK");
	}

	protected static int Share(QuestData.Quests type) {
		return Management.Instance.questManager.getQuest(type).questBoxPercentage;
	}
}

public class StoreTests : ShopTest {

	static bool Bought(StoreData.Classic item) { return DataCenter.Instance.storeData.getStoreItemClassic(item); }

	[Fact]
	public void LockedPlayButtonOpensStoreWhereMoneyUnlocksTheModes() {
		Click("BtnPlay_TAXI");
		Assert.StartsWith("screen MENU, menu STORE", Show());
		Assert.Contains("LabelStore_OPEN_TAXI_MODE: Taxi Mode: Unlock the taxi mode $15,000", Show());

		// The welcome reward's $1,000 is not enough; money reads in dollars with commas whatever the machine's culture.
		Assert.Equal(1000, Money);
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try {
			Assert.Contains("Insufficent Fundings | LabelNotificationText: Cost: $15,000 - Total Money: $1,000", ClickNotice("BtnStore_OPEN_TAXI_MODE"));
		} finally {
			CultureInfo.CurrentCulture = culture;
		}
		Assert.Equal(1000, Money);
		Assert.False(Bought(StoreData.Classic.OPEN_TAXI_MODE));
		Click("BtnActionGame_MENU_BACK");
		Assert.Contains("SpriteLock_TAXI", Show());

		EarnByTestButton();
		Click("BtnMenu_STORE");
		Assert.Equal("", ClickNotice("BtnStore_OPEN_TAXI_MODE"));
		Click("BtnStore_OPEN_OBSTACLE_MODE");
		Assert.Equal(1001000 - 15000 - 20000, Money);
		Click("BtnActionGame_MENU_BACK");
		Assert.DoesNotContain("SpriteLock_", Show());

		Restart();
		Assert.DoesNotContain("SpriteLock_", Show());
		Assert.Equal(966000, Money);
		Click("BtnPlay_OBSTACLE");
		Assert.StartsWith("screen GAME_PLAY", Show());
		Assert.Equal(GamePlayModes.Mode.OBSTACLE, Management.Instance.gamePlayModeManager.currentMode);
	}

	[Fact]
	public void PurchaseTakesExactlyTheCostOnceAndQuestItemsRaiseTheBoxShares() {
		// Welcome $1,000 + promos $2,000 and $7,000: exactly the $10,000 of more quests.
		EarnByPromo("P2AZEF", "P7DDDD");
		Assert.Equal(10000, Money);
		Click("BtnMenu_STORE");
		Click("BtnStore_OPEN_QUESTS_80");
		Assert.Equal(0, Money);
		Assert.True(Bought(StoreData.Classic.OPEN_QUESTS_80));
		Assert.Equal(90, Share(QuestData.Quests.TAXI));
		Assert.Equal(90, Share(QuestData.Quests.DRIFT));
		Assert.Equal(80, Share(QuestData.Quests.THUG_LIFE));
		Assert.Equal(50, Share(QuestData.Quests.CHEST));

		// Nothing left: thug life is refused and nothing changes.
		Assert.Contains("Cost: $5,000 - Total Money: $0", ClickNotice("BtnStore_OPEN_ALL_THOG_LIFE"));
		Assert.False(Bought(StoreData.Classic.OPEN_ALL_THOG_LIFE));
		Assert.Equal(80, Share(QuestData.Quests.THUG_LIFE));

		// A single-use item bought is not charged again.
		Click("BtnActionGame_MENU_BACK");
		EarnByPromo("P44444", "P81333");
		Click("BtnMenu_STORE");
		Click("BtnStore_OPEN_QUESTS_80");
		Assert.Equal(12000, Money);
		Click("BtnStore_OPEN_ALL_THOG_LIFE");
		Assert.Equal(7000, Money);
		Assert.Equal(99, Share(QuestData.Quests.THUG_LIFE));

		// Bought items apply again at the next start; quests 80 does not lower thug life's 99.
		Restart();
		Assert.Equal(90, Share(QuestData.Quests.AMBULANCE));
		Assert.Equal(99, Share(QuestData.Quests.THUG_LIFE));
		Assert.Equal(50, Share(QuestData.Quests.CHEST));

		// A multi-use item is charged at every buy and never marked bought.
		StoreItem_Classic item = (StoreItem_Classic)Management.Instance.storeManager.getStoreItemClassic(StoreData.Classic.OPEN_TAXI_MODE);
		item.use = ItemUse.Use.MULTI_USE;
		EarnByTestButton();
		Click("BtnMenu_STORE");
		Click("BtnStore_OPEN_TAXI_MODE");
		Click("BtnStore_OPEN_TAXI_MODE");
		Assert.Equal(1007000 - 30000, Money);
		Assert.False(Bought(StoreData.Classic.OPEN_TAXI_MODE));
	}
}
