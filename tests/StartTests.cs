/*
 * Checks that each start opens on the HOME menu and raises the analytics app-open count by one, a
 * restart included.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest {

	int AppOpens() {
		return DataCenter.Instance.appAnalyticsData.getCountUniversal(AppAnalyticsData.CountsUniversal.APP_OPEN);
	}

	[Fact]
	public void StartShowsHomeAndCountsEachAppOpen() {
		Assert.Equal(UI_Menus.Menu.HOME, UI_MainManager.Instance.uiMenuManager.currentMenu);
		Assert.StartsWith("screen MENU, menu HOME", Show());
		Assert.Equal(1, AppOpens());

		Restart();

		Assert.Equal(UI_Menus.Menu.HOME, UI_MainManager.Instance.uiMenuManager.currentMenu);
		Assert.Equal(2, AppOpens());
	}
}
