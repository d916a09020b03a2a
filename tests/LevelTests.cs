/*
 * Drives the level screen through Play, which starts the menu, stores level progress in
 * PlayerPrefs and steps the game with text commands, then checks the resulting objects, scenes and
 * prefs. Each test builds its own Play. Scene changes pass through LoadScene, so a tap that leaves
 * the screen is followed by about three seconds of waiting before the next scene is checked.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void LevelTilesOpenOnlyWhenUnlocked ()
	{
		// Play.Levels stores one unlocked level and an ownership string with only the first level
		// owned.
		var play = Play.Levels ();
		Assert.False (play ["VideoButton_1"].activeSelf);
		Assert.True (play ["Level_1"].GetComponent<BoxCollider> ().enabled);
		// A locked level shows its video button, has its collider off, its select sprite
		// transparent and its number dimmed.
		Assert.True (play ["VideoButton_5"].activeSelf);
		Assert.False (play ["Level_5"].GetComponent<BoxCollider> ().enabled);
		Assert.Equal (0, play ["Select_5"].GetComponent<SpriteRenderer> ().color.a);
		Assert.Equal (0.5f, play ["Number_5"].GetComponent<TextMesh> ().color.r);
		// The 0.1 second wait gives a scene change time to start, so the unchanged scene shows the
		// tap on the locked level was refused.
		play.Run ("tap Level_5", "wait 0.1");
		Assert.Equal ("LevelSelection", Play.Scene);
		play.Run ("tap Level_1", "wait 0.1");
		Assert.Equal ("LoadScene", Play.Scene);
		play.Run ("wait 3");
		Assert.Equal ("Game_Theme_1", Play.Scene);
		// The tapped level's number, 1 here, is kept in sv_ilevelSelected.
		Assert.Equal (1, StaticVariables.sv_ilevelSelected);
	}

	[Fact]
	public void SwipeAndSelectLoadsTheShownLevelOnlyWhenUnlocked ()
	{
		// Next returns from level 1 to the list, and one -300 swipe shows level 2, still locked,
		// so LevelSelect stays on this screen.
		var play = Play.InLevel ().Run ("Next", "wait 3", "swipe -300", "LevelSelect", "wait 0.1");
		Assert.Equal ("LevelSelection", Play.Scene);
		// Win(1) finishes level 1 with one star, after which the same swipe and LevelSelect load
		// level 2.
		play.Run ("tap Level_1", "wait 3").Win (1).Run ("swipe -300", "LevelSelect", "wait 0.1");
		Assert.Equal ("LoadScene", Play.Scene);
		Assert.Equal (2, StaticVariables.sv_ilevelSelected);
	}

	[Fact]
	public void EachLevelShowsTheMedalOfItsStars ()
	{
		// Levels 1, 2 and 3 are won with 2, 3 and 1 stars and level 4 is never played, so the loop
		// expects silver, gold, bronze and then no badge.
		var play = Play.InLevel ().Win (2).Select (2).Win (3).Select (3).Win (1);
		foreach (string medal in new [] { "silver", "gold", "bronze", null })
		{
			// The list reopens on level 1, so the first pass only waits and each later pass swipes
			// one level on.
			play.Run (medal == "silver" ? "wait 2" : "swipe -300", "wait 1.1");
			var badge = play.Image ("Badge");
			// An unplayed level's badge is scaled to zero on x, so only a shown badge has a sprite
			// name to check.
			Assert.Equal (medal == null ? 0 : 1, badge.transform.localScale.x);
			if (medal != null)
				Assert.Equal (medal, badge.sprite.name);
		}
	}

	[Fact]
	public void LevelStoreTakesThePlaceOfTheLevelList ()
	{
		// The store hides the list by scale, fades in its backdrop and moves to the origin;
		// closing reverses all three and parks it 1000 units up.
		var play = Play.Levels ().Run ("wait 2", "LevelStore", "wait 1.1");
		Assert.Equal (0, play ["Levels"].transform.localScale.x);
		Assert.Equal (1, play.Image ("mImg_storeAlpha").color.a);
		Assert.Equal ("(0, 0, 0)", play.At ("script_store"));
		play.Run ("CloseStoreLevel", "wait 2");
		Assert.Equal (1, play ["Levels"].transform.localScale.x);
		Assert.Equal (0, play.Image ("mImg_storeAlpha").color.a);
		Assert.Equal ("(0, 1000, 0)", play.At ("script_store"));
	}

	[Fact]
	public void UnlockAllLevelsIsRefusedUnpaidAndOwnedLevelsHideTheOffers ()
	{
		// Without a purchase the unlock-all handler only logs a refusal and leaves the ownership
		// string at its default.
		var play = Play.Levels ().Run ("call LevelSelectionManager.UnlockAllLevelsOnPurchase");
		Assert.True (play.Said ("unlockalllevels not paid"));
		Assert.Equal ("100000000000000", PlayerPrefs.GetString (StaticVariables.sv_LevelSelectionArray));

		play = Play.Levels (15, "111111111111111");
		foreach (string name in new [] { "script_UnlockLevels", "script_watchVideo", "store_unlockAllLevelsBtn" })
			Assert.False (play [name].activeSelf);
	}

	[Fact]
	public void UnlockAllButtonsHideOnceEverythingIsOwned ()
	{
		var play = new Play ("CarSelection");
		PlayerPrefs.SetString (StaticVariables.sv_prefVehiclesBought, "1111111111");
		play.Run ("wait 1");
		Assert.False (play ["Btn_UnlockAllCars"].activeSelf);

		// Owning all fifteen levels is not enough: with a level count of 15 the button stays, and
		// a count of 24 hides it.
		play = Play.Levels (15, "111111111111111").Run ("wait 1");
		Assert.True (play ["Btn_UnlockAllLevels"].activeSelf);
		play = Play.Levels (24, "111111111111111").Run ("wait 1");
		Assert.False (play ["Btn_UnlockAllLevels"].activeSelf);
	}

	[Fact]
	public void LevelBackGoesToTheCarsThroughTheLoadingScreen ()
	{
		var play = Play.Levels ().Run ("LevelBack", "wait 0.1");
		Assert.Equal ("LoadScene", Play.Scene);
		play.Run ("wait 3");
		Assert.Equal ("CarSelection", Play.Scene);
	}

	[Fact]
	public void LoadingScreenCountsToAHundredAndShowsForTwoSeconds ()
	{
		// No wait follows LevelBack, so sampling every 0.01 seconds starts with the loading screen
		// and runs until the scene changes.
		var play = Play.Levels ().Run ("LevelBack");
		float start = Time.time;
		var shown = new List<string> ();
		while (Play.Scene == "LoadScene")
		{
			shown.Add (play.Text ("_LoadingText"));
			play.Run ("wait 0.01");
		}
		Assert.True (Time.time - start >= 2);
		// Empty samples are dropped and repeats merged, so the text must step through exactly 33%,
		// 66% and 100% in that order.
		Assert.Equal (new [] { "33%", "66%", "100%" }, shown.Where (text => text != "").Distinct ());
	}

	[Fact]
	public void LevelStartsWithItsDataAndTheCarDriving ()
	{
		// Winning level 1 lets level 2 be selected; only its data object is active, and
		// GameManager holds that same object.
		var play = Play.InLevel ().Win (1).Select (2);
		Assert.True (play ["LevelData_2"].activeSelf);
		Assert.False (play ["LevelData_1"].activeSelf);
		Assert.Same (play ["LevelData_2"], GameManager.staticscript.mg_levelData);
		// The car's world z must grow within half a second without any input.
		float z = play.Z;
		play.Run ("wait 0.5");
		Assert.True (play.Z > z);
	}

	[Fact]
	public void RewardedCashShowsOnTheLiveScreensMoneyText ()
	{
		// One rewarded video on the level screen gives 500; the win and fail rewards inside level
		// 1 bring both the cash text and the stored money to 1500.
		var play = Play.Levels ().Run ("call LevelSelectionManager.WatchVideoForReward");
		Assert.Equal ("500", play.Text ("mtext_playerMoney"));
		play.Run ("tap Level_1", "wait 3", "call LevelWinTween.WatchVideoForReward", "call LevelFailTween.WatchVideoForReward");
		Assert.Equal ("1500", play.Text ("mtext_cash"));
		Assert.Equal (1500, Play.Money);
	}
}
