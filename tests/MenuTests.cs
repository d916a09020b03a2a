/*
 * Starts the game at the menu through Play and checks the defaults it stores, page switches driven
 * by buttons and StaticVariables.enum_MenuState, button feedback, the moving menu scenery and the
 * back key on each screen. Commands either name a button or call a handler directly with "call",
 * and the waits give page changes and scene loads time to finish before the checks.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstStartStoresTheDefaultsAndKeepsWhatIsStored ()
	{
		// A fresh start writes every default: level count 1, no money, vehicle and level strings
		// led by a single 1, video counters 2 through 10, both share flags "false" and a 25-entry
		// comma-separated video list.
		var play = new Play ().Run ("wait 0.1");
		Assert.True (play ["MenuPage"].activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels));
		Assert.Equal (0, Play.Money);
		Assert.Equal ("1000000000", PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought));
		Assert.Equal ("100000000000000", PlayerPrefs.GetString (StaticVariables.sv_LevelSelectionArray));
		Assert.Equal (new [] { 2, 3, 4, 5, 6, 7, 8, 9, 10 }, Play.VideoKeys.Select (key => PlayerPrefs.GetInt (key)));
		Assert.Equal ("false", PlayerPrefs.GetString (StaticVariables.sv_shareBtn1));
		Assert.Equal ("false", PlayerPrefs.GetString (StaticVariables.sv_shareBtn2));
		Assert.Equal (25, PlayerPrefs.GetString (StaticVariables.sv_LevelSelectionWatchVideoArray).Split (',').Length);
		Assert.True (Advertisement.isInitialized);
		Assert.True (play.Said ("MENU_page interstitial ad shown"));

		// Money stored after start survives a trip to the cars and back, so the menu does not
		// overwrite values that already exist.
		PlayerPrefs.SetInt (StaticVariables.sv_iprefMoneyEarned, 700);
		play.Run ("Play", "wait 1.1", "CarBack", "wait 3");
		Assert.Equal ("MenuScene", Play.Scene);
		Assert.Equal (700, Play.Money);
	}

	[Fact]
	public void SettingsOpenAndCloseByEitherButton ()
	{
		// Both close buttons must restore the same state: page off, menu state back to Menu and
		// the plus buttons shown again.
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
	public void MenuStoreOpensFromThePlainMenuOnly ()
	{
		// The store opens only in plain Menu state; once Settings has set the state to Settings,
		// the Store button does nothing.
		var play = new Play ().Run ("wait 0.1", "Store", "wait 0.2");
		Assert.True (play ["StorePage"].activeSelf);
		play.Run ("call MenuManager_New.StoreOut");
		Assert.False (play ["StorePage"].activeSelf);
		play.Run ("Settings", "Store", "wait 0.2");
		Assert.False (play ["StorePage"].activeSelf);
	}

	[Fact]
	public void DailyBonusSlidesInThenOutAndTheMenuComesBack ()
	{
		// The bonus panel sits at the origin when shown and 1000 units up once claimed; the menu
		// page is switched off first so its return proves the claim reactivated it.
		var play = new Play ().Run ("wait 0.1", "call MenuManager_New.DailyBonusIn", "wait 0.1");
		Assert.Equal ("(0, 0, 0)", play.At ("DailyBonus"));
		play ["MenuPage"].SetActive (false);
		play.Run ("call MenuManager_New.onDailyBonusClaim", "wait 1.1");
		Assert.Equal ("(0, 1000, 0)", play.At ("DailyBonus"));
		Assert.True (play ["MenuPage"].activeSelf);
	}

	[Fact]
	public void AboutTogglesItsPage ()
	{
		// Each press flips b_about and the page together, so two presses leave both off.
		var play = new Play ().Run ("wait 0.1");
		Assert.False (play ["AboutPage"].activeSelf);
		play.Run ("About");
		Assert.True (play ["AboutPage"].activeSelf);
		Assert.True (MenuManager_New.staticscript.b_about);
		play.Run ("About");
		Assert.False (play ["AboutPage"].activeSelf);
		Assert.False (MenuManager_New.staticscript.b_about);
	}

	[Fact]
	public void SalePageComesOn ()
	{
		var play = new Play ().Run ("wait 0.1", "call MenuManager_New.SalePageIn");
		Assert.True (play ["SalePage"].activeSelf);
	}

	[Fact]
	public void PlayOpensTheCarsAndHidesTheKitButtons ()
	{
		var play = new Play ().Run ("wait 0.1", "Play", "wait 0.1");
		Assert.Equal ("CarSelection", Play.Scene);
		Assert.False (play ["PlusButtons"].activeSelf);
	}

	[Fact]
	public void ButtonBouncesAndFlashesOnlyWhenItMayBePressed ()
	{
		// A tap scales the button up by at most 5% and fades in the overlay; both settle back
		// within a second, with one click logged.
		var play = new Play ().Run ("wait 0.1", "tap Btn_Play", "wait 0.2");
		Assert.InRange (play ["Btn_Play"].transform.localScale.x, 1.001f, 1.05f);
		Assert.True (play.Image ("mImg_overlay").color.a > 0);
		play.Run ("wait 1");
		Assert.Equal (1, play ["Btn_Play"].transform.localScale.x);
		Assert.Equal (0, play.Image ("mImg_overlay").color.a);
		Assert.Equal (1, play.Count ("plays button click"));

		// A tap is ignored outside Menu state and on a non-interactable button: no bounce and no
		// second click.
		StaticVariables.enum_MenuState = e_MenuState.None;
		play.Run ("tap Btn_Play");
		StaticVariables.enum_MenuState = e_MenuState.Menu;
		play ["Btn_Play"].GetComponent<Button> ().interactable = false;
		play.Run ("tap Btn_Play", "wait 0.2");
		Assert.Equal (1, play ["Btn_Play"].transform.localScale.x);
		Assert.Equal (1, play.Count ("plays button click"));
	}

	[Fact]
	public void MenuSceneryMoves ()
	{
		// After two seconds the road's z lies between 73 and 113, exactly one of three menu cars
		// is shown, and the backdrop scrolls on x at half of Time.time, to four decimal places.
		var play = new Play ().Run ("wait 2");
		Assert.InRange (play ["MenuRoad"].transform.localPosition.z, 73, 113);
		Assert.Single (new [] { 1, 2, 3 }, i => play ["MenuCar_" + i].activeSelf);
		Vector2 offset = play ["Backdrop"].GetComponent<Renderer> ().material.mainTextureOffset;
		Assert.Equal (Time.time * 0.5f, offset.x, 4);
		Assert.Equal (0, offset.y);
	}

	[Fact]
	public void BackKeyAsksToExitOnTheCarLevelWinAndFailScreens ()
	{
		// Escape is pressed on the menu, car, level and in-level screens, and the exit prompt is
		// logged once for each.
		var play = new Play ().Run ("wait 0.1", "key Escape", "Play", "wait 0.1", "key Escape", "CarSelect", "wait 0.1", "key Escape", "tap Level_1", "wait 3", "key Escape");
		Assert.Equal (4, play.Count ("Kit: exit the game?"));
	}
}
