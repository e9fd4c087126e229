/*
 * Tests saving and loading of progress. First, progress made through the menus must come back
 * after a restart, and deleteDatabase(true) must reset values in place to their defaults. Next,
 * the DB loaders must write a default only when asked, and a saved value must override the
 * default. Last, a save whose promo names or settings index no longer match the enums must load
 * cleanly and be rewritten at the next save. Restart and Load come from the base class;
 * EngineLoop.Quit stops the game so that data can be written before the next start.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest {

	static GameDataObject Game { get { return DataCenter.Instance.gameData; } }

	[Fact]
	public void ProgressIsBackAfterARestartAndDeletingTheDatabaseBringsTheDefaults() {
		Click("BtnMenu_PROMO");
		// This code pays 8,000.
		Do("type UIInput_PROMO P81333");
		Click("BtnPromo_CHECK");
		Click("BtnActionGame_MENU_BACK");
		Click("BtnMenu_STORE");
		Click("BtnStore_OPEN_ALL_THOG_LIFE");
		Click("BtnActionGame_MENU_BACK");
		Click("BtnMenu_SETTINGS");
		Click("BtnSettingsCheckBox_EXTREME");
		Click("BtnActionGame_MENU_BACK");
		Click("BtnPlay_TRAFFIC");
		Wait(4);
		Click("BtnMenu_PAUSE");
		Click("BtnEndGame_PAUSE");
		int money = Game.totalMoney, score = Game.totalScore, best = Game.bestScore;
		// Welcome reward 1,000 and promo 8,000, less the store item's 5,000, plus what the run paid.
		Assert.True(money >= 4000, "money " + money);
		// After a single run, the best score equals the total score.
		Assert.True(score > 0 && best == score, "score " + score + ", best " + best);

		Restart();

		Assert.Equal(money, Game.totalMoney);
		Assert.Equal(score, Game.totalScore);
		Assert.Equal(best, Game.bestScore);
		Assert.True(DataCenter.Instance.promoData.getPromoData(PromoData.Promo.P81333));
		Assert.True(DataCenter.Instance.storeData.getStoreItemClassic(StoreData.Classic.OPEN_ALL_THOG_LIFE));
		Assert.Equal(Settings.WorldDrawDistance.EXTREME, SettingsManager.Instance.settings.worldDrawDistance);
		// Each start adds one APP_OPEN, and this is the second start.
		Assert.Equal(2, DataCenter.Instance.appAnalyticsData.getCountUniversal(AppAnalyticsData.CountsUniversal.APP_OPEN));

		DataCenter.Instance.deleteDatabase(true);

		// deleteDatabase(true) resets the values now, without a restart.
		Assert.Equal(0, Game.totalMoney);
		Assert.Equal(0, Game.totalScore);
		Assert.Equal(0, Game.bestScore);
		Assert.Equal(2, DataCenter.Instance.playerData.playerCrashAllowance);
		Assert.False(DataCenter.Instance.promoData.getPromoData(PromoData.Promo.P81333));
		Assert.False(DataCenter.Instance.storeData.getStoreItemClassic(StoreData.Classic.OPEN_ALL_THOG_LIFE));
		Assert.Equal(0, DataCenter.Instance.appAnalyticsData.getCountUniversal(AppAnalyticsData.CountsUniversal.APP_OPEN));
		Assert.Equal(Settings.WorldDrawDistance.OPTIMUM, SettingsManager.Instance.settings.worldDrawDistance);
		// After the reset the free-world draw distance returns to 130.
		Assert.Equal(130f, SettingsManager.Instance.settings.worldDrawDistanceFreeWorld);

		Restart();
		// The count starts again from zero, so this start counts as 1.
		Assert.Equal(1, DataCenter.Instance.appAnalyticsData.getCountUniversal(AppAnalyticsData.CountsUniversal.APP_OPEN));
		Assert.False(DataCenter.Instance.storeData.getStoreItemClassic(StoreData.Classic.OPEN_ALL_THOG_LIFE));
	}

	[Fact]
	public void LoadersCreateTheDefaultOnlyWhenAskedAndASavedValueWins() {
		// With the create flag false, the default is returned and no key is written.
		Assert.Equal(5, DB.loadDataInt("KeyTest", 5, false));
		Assert.False(DB.isExist("KeyTest"));
		Assert.Equal(5, DB.loadDataInt("KeyTest", 5, true));
		Assert.True(DB.isExist("KeyTest"));
		DB.saveDataInt("KeyTest", 7);
		// A saved value wins even when the create flag is set.
		Assert.Equal(7, DB.loadDataInt("KeyTest", 5, true));

		// Lists and dictionaries give null, not the default, when the key is missing and not created.
		List<int> list = new List<int> { 1, 2 };
		Assert.Null(DB.loadDataList("KeyTestList", list, false));
		// With the create flag set, the given list itself is stored and returned.
		Assert.Same(list, DB.loadDataList("KeyTestList", list, true));
		// A later load with a different default returns the saved {1, 2}.
		Assert.Equal(new List<int> { 1, 2 }, DB.loadDataList("KeyTestList", new List<int>(), true));
		Dictionary<string, bool> dict = new Dictionary<string, bool> { { "A", true } };
		Assert.Null(DB.loadDataDictionary("KeyTestDict", dict, false));
		Assert.Same(dict, DB.loadDataDictionary("KeyTestDict", dict, true));
		Assert.True(DB.loadDataDictionary("KeyTestDict", new Dictionary<string, bool>(), true)["A"]);
	}

	[Fact]
	public void SavedDataMeetsChangedEnumsAtTheNextStart() {
		// The engine is stopped so the save can be written directly, and Load then starts the game
		// on it.
		EngineLoop.Quit();
		// A save from another version: a promo code since dropped and three not yet known;
		// a draw distance index that names no option.
		DB.saveDataDictionary(PromoData.KEY_LIST_PROMO, new Dictionary<string, bool> { { "P2AZEF", true }, { "P9GONE", true } });
		DB.saveDataInt(SettingsData.KEY_INT_WORLD_DRAW_DISTANCE, 7);
		Load();

		PromoData promo = DataCenter.Instance.promoData;
		Assert.True(promo.getPromoData(PromoData.Promo.P2AZEF));
		Assert.False(promo.getPromoData(PromoData.Promo.P44444));
		// Three known codes were missing from the save, so 3 are added; the list then holds 5
		// entries, because the dropped code is kept alongside the four known ones.
		Assert.Equal(3, promo.newItemAdded);
		Assert.Equal(5, promo.promoList.Count);
		// The saved code still pays nothing; a new one pays once.
		Management.Instance.promoManager.checkPromo("p2azef");
		Management.Instance.promoManager.checkPromo("p44444");
		// Only P44444 pays, so the total is the 1,000 welcome plus 4,000.
		Assert.Equal(1000 + 4000, DataCenter.Instance.gameData.totalMoney);
		// Index 7 names no option, so both the data and the settings fall back to OPTIMUM.
		Assert.Equal(SettingsData.WorldDrawDistance.OPTIMUM, DataCenter.Instance.settingData.worldDrawDistance);
		Assert.Equal(Settings.WorldDrawDistance.OPTIMUM, SettingsManager.Instance.settings.worldDrawDistance);

		// The added names are saved with the rest at the next save.
		Restart();
		// Once saved, the added names are no longer counted as new.
		Assert.Equal(0, DataCenter.Instance.promoData.newItemAdded);
		Assert.True(DataCenter.Instance.promoData.getPromoData(PromoData.Promo.P44444));
	}
}
