using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstStartStoresTheDefaultsAndKeepsWhatIsStored ()
	{
		var play = new Play ().Run ("wait 0.1");
		Assert.True (play ["MenuPage"].activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels));
		Assert.Equal (0, Play.Money);
		Assert.Equal ("1000000000", PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought));
		Assert.Equal ("100000000000000", PlayerPrefs.GetString (StaticVariables.sv_LevelSelectionArray));
		string[] counts = { StaticVariables.sv_videoCount, StaticVariables.sv_videoCount2, StaticVariables.sv_videoCount3, StaticVariables.sv_videoCount4,
			StaticVariables.sv_videoCount5, StaticVariables.sv_videoCount6, StaticVariables.sv_videoCount7, StaticVariables.sv_videoCount8, StaticVariables.sv_videoCount9 };
		Assert.Equal (new [] { 2, 3, 4, 5, 7, 7, 8, 9, 10 }, counts.Select (key => PlayerPrefs.GetInt (key)));
		Assert.Equal ("false", PlayerPrefs.GetString (StaticVariables.sv_shareBtn1));
		Assert.Equal ("false", PlayerPrefs.GetString (StaticVariables.sv_shareBtn2));
		Assert.Equal (25, PlayerPrefs.GetString (StaticVariables.sv_LevelSelectionWatchVideoArray).Split (',').Length);
		Assert.True (Advertisement.isInitialized);
		Assert.True (play.Said ("MENU_page interstitial ad shown"));

		PlayerPrefs.SetInt (StaticVariables.sv_iprefMoneyEarned, 700);
		play.Run ("Play", "wait 1.1", "CarBack", "wait 3");
		Assert.Equal ("MenuScene", Application.loadedLevelName);
		Assert.Equal (700, Play.Money);
	}

	[Fact]
	public void SettingsOpenAndCloseByEitherButton ()
	{
		foreach (string close in new [] { "SettingsClose", "MenuHome" })
		{
			var play = new Play ().Run ("wait 0.1", "Settings");
			Assert.True (play ["SettingsPage"].activeSelf);
			Assert.Equal (e_MenuState.Settings, StaticVariables.enum_MenuState);
			Assert.False (play ["PlusButtons"].activeSelf);
			play.Run (close, "wait 1.5");
			Assert.False (play ["SettingsPage"].activeSelf);
			Assert.Equal (e_MenuState.Menu, StaticVariables.enum_MenuState);
			Assert.True (play ["PlusButtons"].activeSelf);
		}
	}

	[Fact]
	public void AboutTogglesItsPage ()
	{
		var play = new Play ().Run ("wait 0.1", "About");
		Assert.True (play ["AboutPage"].activeSelf);
		Assert.True (MenuManager_New.staticscript.b_about);
		play.Run ("About");
		Assert.False (play ["AboutPage"].activeSelf);
		Assert.False (MenuManager_New.staticscript.b_about);
	}
}
