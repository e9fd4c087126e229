using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	static UI_NotificationManager Notes { get { return UI_MainManager.Instance.uiNotificationManager; } }

	/// <summary>The notification the player sees: its headline and the background's line, or null.</summary>
	string Note() {
		string[] lines = Show().Split('\n');
		string head = lines.FirstOrDefault(l => l.StartsWith("LabelNotificationHeadline: "));
		if (head == null) return null;
		return head.Substring(27) + " | " + lines.First(l => l.StartsWith("SpriteNotificationBackground: "));
	}

	/// <summary>What the action writes to the given stream (standard output or error).</summary>
	static string Capture(bool error, Action action) {
		TextWriter old = error ? Console.Error : Console.Out;
		StringWriter sw = new StringWriter();
		if (error) Console.SetError(sw); else Console.SetOut(sw);
		try { action(); } finally { if (error) Console.SetError(old); else Console.SetOut(old); }
		return sw.ToString();
	}

	[Fact]
	public void TwoNotificationsShowInTurnByTheirTimesAndARepeatShowsOnce() {
		development = true;
		Restart();
		Wait(9);	// the welcome reward's notification (0.3 s in, 8 s, 0.3 s out) is over
		Assert.Null(Note());
		Click("BtnMenu_TEST");
		Click("BtnTest_NOTIFICATION");	// 1 s in, 3 s, 1 s out
		Click("BtnTest_NOTIFICATION");	// the same in a row: shown once
		Click("BtnActionGame_MENU_BACK");
		Click("BtnMenu_PROMO");
		Do("type UIInput_PROMO NOSUCHCODE");
		Click("BtnPromo_CHECK");	// 0.5 s in, 4.5 s, 0.5 s out

		Wait(0.4f);
		Assert.StartsWith("Hello, I am notification | SpriteNotificationBackground: sprite #FFFFFF alpha 0.", Note());
		Wait(2);
		Assert.Equal("Hello, I am notification | SpriteNotificationBackground: sprite #FFFFFF", Note());
		Wait(2.8f);
		Assert.StartsWith("Cannot find promo | SpriteNotificationBackground: sprite #FFFFFF alpha 0.", Note());
		Wait(2);
		Assert.Equal("Cannot find promo | SpriteNotificationBackground: sprite #FFFFFF", Note());
		Wait(3.5f);
		Assert.Null(Note());
	}

	[Fact]
	public void NotificationQueueFiltersRepeatsKeepsOnesSentDuringTheNextAndHoldsFive() {
		Wait(9);
		Notes.showNotificationGeneral("A", "a", 0.5f, 1);
		Notes.showNotificationGeneral("A", "a", 1, 5);	// same words, other times: the same
		Notes.showNotificationGeneral("A", "other", 0.5f, 1);	// other text: queued
		Assert.Equal(2, Notes.queuedNotificationDataList.Count);

		Wait(2.5f);	// the first is over, the second shows
		Assert.Equal("other", Notes.notificationGeneral.lblText.text);
		Notes.showNotificationGeneral("C", "c", 0.5f, 1);	// a new one while the next shows: queued
		Notes.showNotificationGeneral("C", "c", 0.5f, 1);	// and its repeat filtered
		Assert.Equal(2, Notes.queuedNotificationDataList.Count);
		Wait(2);
		Assert.Equal("c", Notes.notificationGeneral.lblText.text);
		Wait(2);
		Assert.Empty(Notes.queuedNotificationDataList);
		Assert.Null(Note());

		// Five at most, the one on screen included.
		for (int i = 0; i < 7; i++) Notes.showNotificationGeneral("N" + i, "n", 0.1f, 0.1f);
		Assert.Equal(new[] { "N0", "N1", "N2", "N3", "N4" },
			Notes.queuedNotificationDataList.Select(n => ((UI_Notification_General_Data)n).headline).ToArray());
	}

	[Fact]
	public void HelpTabsHoldTheirRows() {
		Click("BtnMenu_HELP");
		string screen = Show();
		Assert.Equal(32, screen.Split('\n').Count(l => l.StartsWith("LabelHelpHeadline: ")));
		Assert.Contains("LabelHelpHeadline: Quest - CHEST", screen);
		Assert.DoesNotContain("LabelHelpHeadline: \n", screen + "\n");	// the empty template is hidden
		string[] tabs = { "LabelTabGeneral", "LabelTabModes", "LabelTabQuests", "LabelTabCredits" };
		int[] rows = { 10, 5, 9, 8 };
		for (int i = 0; i < tabs.Length; i++) {
			Transform tab = GameObject.Find(tabs[i]).transform;
			int count = 0;
			for (int c = 0; c < tab.childCount; c++) {
				if (tab.GetChild(c).gameObject.activeSelf && tab.GetChild(c).GetComponent<UI_HelpItem_Template>() != null) count++;
			}
			Assert.Equal(rows[i], count);
		}
	}

	[Fact]
	public void SocialButtonsOpenTheirOwnAddressesAndTryGamesListTheEligibleItems() {
		App app = App.Instance;
		string[][] buttons = {
			new[] { "RATE", app.urlRate }, new[] { "WEB_SITE", app.urlWebSite }, new[] { "FACEBOOK_PAGE", app.urlFacebookPage },
			new[] { "GOOGLE_PLUS_PAGE", app.urlGooglePlusPage }, new[] { "TWITTER", app.urlTwitter },
			new[] { "PRIVACY_POLICY", app.urlPrivacyPolicy } };
		Assert.Equal(6, buttons.Select(b => b[1]).Distinct().Count());
		foreach (string[] b in buttons) {
			Assert.Equal("OpenURL: " + b[1] + Environment.NewLine, Capture(false, () => Click("BtnActionSocial_" + b[0])));
		}

		Click("BtnMenu_TRY_GAMES");
		Assert.Equal("OpenURL: " + app.urlTryNewGame + Environment.NewLine, Capture(false, () => Click("BtnActionSocial_TRY_NEW_GAME")));
		// Not a mobile device: every item in use is eligible, and a click opens each of its store links.
		TryGameManager tryGames = UnityEngine.Object.FindObjectOfType<TryGameManager>();
		Assert.Equal(new[] { "TryGame_1", "TryGame_2", "TryGame_3" }, tryGames.tryGameItemsList.Select(t => t.name).ToArray());
		Assert.Contains("LabelTryGame_2: Try game 2", Show());
		string opened = Capture(false, () => Click("TryGame_2"));
		Assert.Contains("games/2/apple", opened);
		Assert.Contains("games/2/google", opened);
		Assert.Contains("games/2/amazon", opened);
	}

	[Fact]
	public void TryGameItemsNotInUseAreLeftOut() {
		TryGameManager tryGames = UnityEngine.Object.FindObjectOfType<TryGameManager>();
		tryGames.tryGameItemsList[1].isInUse = false;
		tryGames.tryGameItemsList[2].appleLink = string.Empty;
		tryGames.setUpInitials();
		Assert.Equal(new[] { "TryGame_1", "TryGame_3" }, tryGames.tryGameItemsList.Select(t => t.name).ToArray());
	}

	[Fact]
	public void TestButtonsWorkAndDevelopmentHelpersRunOnlyInDevelopment() {
		// PUBLISH, as shipped: no TEST button from the start.
		Assert.StartsWith("no active object BtnMenu_TEST", Do("click BtnMenu_TEST"));
		Assert.DoesNotContain("LabelFps", Show());
		Assert.StartsWith("no active object", Do("click TakeScreenShot"));
		Assert.Equal("", Capture(true, () => Click("BtnMenu_HELP")));

		// DEVELOPMENT on the same save.
		development = true;
		Restart();
		Wait(9);
		Click("BtnMenu_TEST");
		int money = DataCenter.Instance.gameData.totalMoney;
		Click("BtnTest_GIVE_MONEY");
		Assert.Equal(money + 1000000, DataCenter.Instance.gameData.totalMoney);
		Click("BtnTest_NOTIFICATION");
		Wait(1);
		Assert.StartsWith("Hello, I am notification", Note());
		Assert.Contains("LabelFps: FPS: 60", Show());
		Click("BtnActionGame_MENU_BACK");
		Assert.Contains("Current menu set to: HELP", Capture(true, () => Click("BtnMenu_HELP")));
		Click("TakeScreenShot");
		Assert.Single(Directory.GetFiles(saveFolder, "ScreenShot_*.png"));
		Restart();
		Assert.Equal(money + 1000000, DataCenter.Instance.gameData.totalMoney);
	}
}
