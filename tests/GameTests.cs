/*
 * Checks a running level and the screens around it through the Play helper: pause, the fail and
 * win screens, stars and unlocked levels kept in PlayerPrefs, the buttons that leave a finished
 * level, and the store's back button. Whether the car moves is read from the helper's Z value
 * across waits. Levels unlock through a fifteen-character string, level 1 first, and each level's
 * stars are stored under _levelStarsData followed by its number.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Positions are compared as printed text, which the stub rounds to two decimals, so a slide a
	/// few thousandths off still counts as in place.
	/// </summary>
	static void AllIn (params SlideUI[] slides)
	{
		foreach (var slide in slides)
			Assert.Equal ("(0, 0, 0)", slide.transform.localPosition.ToString ());
	}

	[Fact]
	public void PauseStopsTheCarAndResumeDrivesOn ()
	{
		var play = Play.InLevel ().Run ("Pause");
		float z = play.Z;
		play.Run ("wait 0.5");
		Assert.Equal (z, play.Z);
		Assert.True (play ["mg_pausePage"].activeSelf);
		play.Run ("Resume", "wait 0.5");
		Assert.True (play.Z > z);
		Assert.False (play ["mg_pausePage"].activeSelf);
	}

	[Fact]
	public void LevelFailBringsItsScreenAndContinuesOnlyAfterAVideoOrWithResumes ()
	{
		var play = Play.InLevel ().Run ("call LevelFailTween.CloseButtonClicked", "wait 2");
		var fail = LevelFailTween.staticscript;
		// The fail screen's backdrop settles at alpha 0.75, with its panels at their origins and
		// its title image fully opaque.
		Assert.Equal (0.75f, play.Image ("LevelFail").color.a);
		AllIn (fail.script_Panel, fail.script_more, fail.script_home, fail.script_retry);
		Assert.Equal (1, fail.mg_fail.GetComponent<UnityEngine.UI.Image> ().color.a);
		Assert.Equal (e_MenuState.LevelFail, StaticVariables.enum_MenuState);
		float z = play.Z;
		// Neither the unpaid continue nor the free video moves the car, but ContinueButtonClicked
		// does here, unlike straight after loading in CarTests.
		play.Run ("call LevelFailTween.ContinueAfterPurchaseClick", "call LevelFailTween.WatchVideoFree", "wait 0.2");
		Assert.Equal (z, play.Z);
		Assert.True (play.Said ("unlockfreeresumes not paid"));
		play.Run ("call LevelFailTween.ContinueButtonClicked", "wait 0.2");
		Assert.True (play.Z > z);

		play.Run ("call LevelFailTween.CloseButtonClicked");
		// Once allSkus[8] is bought, continuing after a new fail regenerates the player, and Z
		// must gain more than 1 within 0.2 s.
		GoogleIABManager.purchaseSucceeded (new GooglePurchase { productId = InAppPurchaseManager.allSkus [8] });
		z = play.Z;
		play.Run ("wait 0.2", "call LevelFailTween.CloseButtonClicked", "call LevelFailTween.ContinueAfterPurchaseClick", "wait 0.2");
		Assert.True (play.Said ("Toast: Regenerating player"));
		Assert.True (play.Z > z + 1);
	}

	[Fact]
	public void LevelWinStopsTheCarBringsItsScreenKeepsTheStarsAndOpensTheNextLevel ()
	{
		// Two stars scale bronze and silver to 1 and gold to 0, store 2 for level 1, and open
		// level 2 both in the string and in the count.
		var play = Play.InLevel ().Run ("call GameManager.LevelWin 2");
		float z = play.Z;
		play.Run ("wait 2");
		Assert.Equal (z, play.Z);
		var win = LevelWinTween.staticscript;
		AllIn (win.script_Panel, win.script_next, win.script_home, win.script_retry);
		Assert.Equal (new [] { 1f, 1f, 0f }, new [] { win.mg_bronze, win.mg_silver, win.mg_gold }.Select (g => g.transform.localScale.x));
		Assert.Equal (0.75f, play.Image ("LevelWin").color.a);
		Assert.Equal (e_MenuState.LevelWin, StaticVariables.enum_MenuState);
		Assert.Equal (2, PlayerPrefs.GetInt (StaticVariables._levelStarsData + 1));
		Assert.Equal ("110000000000000", PlayerPrefs.GetString (StaticVariables.sv_LevelSelectionArray));
		Assert.Equal (2, PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels));
		Assert.True (play.Said ("achievement unlocked " + GSConfig.ACH_1));
	}

	[Fact]
	public void AReplayKeepsTheBestStarsAndTheLastLevelOpensNothingPastTheList ()
	{
		// Replaying level 1 for 1 star after earning 2 keeps the stored 2.
		Play.InLevel ().Win (2).Run ("tap Level_1", "wait 3", "call GameManager.LevelWin 1");
		Assert.Equal (2, PlayerPrefs.GetInt (StaticVariables._levelStarsData + 1));

		// With all 15 levels open, winning level 15 adds no sixteenth level.
		var play = Play.Levels (15, "111111111111111").Run ("tap Level_1", "wait 3");
		StaticVariables.sv_ilevelSelected = 15;
		play.Run ("call GameManager.LevelWin 3");
		Assert.Equal ("111111111111111", PlayerPrefs.GetString (StaticVariables.sv_LevelSelectionArray));
		Assert.Equal (15, PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels));
		Assert.Equal (3, PlayerPrefs.GetInt (StaticVariables._levelStarsData + 15));
	}

	[Fact]
	public void AfterALevelEachButtonLoadsItsSceneThroughTheLoadingScreen ()
	{
		// Each button passes through LoadScene within 0.1 s and then reaches its scene; from level
		// 25, Next ends in MenuScene.
		foreach (var (button, scene) in new [] { ("Retry", "Game_Theme_1"), ("Home", "MenuScene"), ("Next", "LevelSelection"), ("Upgrade", "CarSelection") })
		{
			var play = Play.InLevel ().Run (button, "wait 0.1");
			Assert.Equal ("LoadScene", Play.Scene);
			play.Run ("wait 3");
			Assert.Equal (scene, Play.Scene);
		}
		var last = Play.InLevel ();
		StaticVariables.sv_ilevelSelected = 25;
		last.Run ("Next", "wait 3");
		Assert.Equal ("MenuScene", Play.Scene);
	}

	[Fact]
	public void StoreSceneRefusesUnpaidAndGoesBackToTheCars ()
	{
		var play = Play.Cars ().Run ("call CarSelectionUIHandler.LoadStorePage", "call Store.purchase 3");
		Assert.Equal ("Store", Play.Scene);
		Assert.True (play.Said ("50kcash not paid"));
		play.Run ("call Store.BackBtnLoad");
		Assert.Equal ("CarSelection", Play.Scene);
	}

	[Fact]
	public void StoreGoesBackToThePageThatOpenedIt ()
	{
		// lastLoadedPage picks the back target; "levelcomplete" leads to CarSelection.
		foreach (var (page, scene) in new [] { ("levelselection", "LevelSelection"), ("levelcomplete", "CarSelection"), ("menu", "MenuScene") })
		{
			var play = new Play ("Store");
			MenuManager_New.lastLoadedPage = page;
			play.Run ("call Store.BackBtnLoad");
			Assert.Equal (scene, Play.Scene);
		}
	}
}
