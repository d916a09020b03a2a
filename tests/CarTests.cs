/*
 * Checks the car selection screen through the Play helper: each test runs scripted steps (waits,
 * named buttons, taps and "call Type.Method argument" lines), then asserts what the game shows and
 * stores, such as texts, bar fills, active objects, PlayerPrefs, money, console lines and the
 * current scene. The bought-cars preference is a ten-character string with one character per car,
 * car 1 first and "1" for owned. Purchases are faked by calling GoogleIABManager.purchaseSucceeded
 * directly.
 */
using UnityEngine;
using Xunit;

public class CarTests
{
	/// <summary>
	/// The shown car's speed, brake and handling bars are checked in that order, each compared to
	/// four decimal places; only the first three fills are read.
	/// </summary>
	static void Bars (Play play, params float[] fills)
	{
		string[] bars = { "mImg_barSpeed", "mImg_barBrake", "mImg_barHandling" };
		for (int i = 0; i < 3; i++)
			Assert.Equal (fills [i], play.Image (bars [i]).fillAmount, 4);
	}

	[Fact]
	public void BrowsingShowsEachCarsBarsAndCountsItsPriceUp ()
	{
		// The timeline after NextCar runs like this: at 0.6 s the menu state is None and
		// ChangeGroup is hidden, at 1.1 s the price is still counting between 1 and 999, and at
		// 1.6 s it has landed on the second car's 1000.
		var play = new Play ().Run ("wait 0.1", "Play", "NextCar", "wait 0.6");
		Assert.Equal (e_MenuState.None, StaticVariables.enum_MenuState);
		Assert.False (play ["ChangeGroup"].activeSelf);
		play.Run ("wait 0.5");
		Assert.InRange (int.Parse (play.Text ("mtext_carCost")), 1, 999);
		play.Run ("wait 0.5");
		Assert.Equal ("1000", play.Text ("mtext_carCost"));
		Bars (play, 0.125f, 0.16875f, 0.2175f);
		// An unbought car shows the buy button and hides the select button; stepping back to car
		// 1, which starts owned, reverses this and hides Btn_Prev, as no car comes before it.
		Assert.True (play ["Btn_Prev"].activeSelf);
		Assert.True (play ["mg_buyBtn"].activeSelf);
		Assert.False (play ["script_select"].activeSelf);
		play.Run ("PrevCar", "wait 1");
		Assert.False (play ["Btn_Prev"].activeSelf);
		Assert.True (play ["script_select"].activeSelf);
		play.Run ("wait 1");
		Bars (play, 0.1f, 0.125f, 0.25f);
	}

	[Fact]
	public void EachCarCountsUpFromThePreviousPriceAndOnlyCarsThreeAndFiveShare ()
	{
		var play = Play.Cars ();
		// Car 1's price is at index 0, so one second after NextCar the price shown for car n must
		// lie between car n-1's price and one below its own, because it is still counting up.
		int[] prices = CarSelectionUIHandler.staticscript.mi_costOfCar;
		// With sv_shareBtn2 already "true", shareBtn2 must stay hidden on every car, while
		// shareBtn1 shows on car 3 alone.
		PlayerPrefs.SetString (StaticVariables.sv_shareBtn2, "true");
		for (int car = 2; car <= 10; car++)
		{
			play.Run ("NextCar", "wait 1");
			Assert.InRange (int.Parse (play.Text ("mtext_carCost")), prices [car - 2], prices [car - 1] - 1);
			Assert.Equal (car == 3, play ["shareBtn1"].activeSelf);
			Assert.False (play ["shareBtn2"].activeSelf);
			// Btn_Next disappears only on car 10, the last.
			Assert.Equal (car < 10, play ["Btn_Next"].activeSelf);
		}
	}

	[Fact]
	public void BuyingTwoCarsInARowPaysForEachAndSendsTheShortToTheStore ()
	{
		// Starting with 3000, car 2 costs 1000, which leaves 2000, and its flag at index 1 turns
		// to "1"; the video count stays 0 and car 2's video button hides.
		var play = Play.Cars (3000).Run ("NextCar", "wait 1", "BuyCar");
		Assert.Equal (2000, Play.Money);
		Assert.Equal ("1100000000", PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought));
		Assert.True (play ["script_select"].activeSelf);
		Assert.False (play ["watchVideoBtn1"].activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt (StaticVariables.sv_videoCount));
		Assert.Equal ("2000", play.Text ("mtext_playerMoney"));

		// The next buy, for car 3 with 2000 in hand, is expected to leave money and flags
		// unchanged and to open the Store scene instead.
		play.Run ("NextCar", "wait 1", "BuyCar");
		Assert.Equal (2000, Play.Money);
		Assert.Equal ("1100000000", PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought));
		Assert.Equal ("Store", Play.Scene);
	}

	[Fact]
	public void TheLastCarAndThenAllCarsUnlockTheirAchievements ()
	{
		// Index 9 is car 10; with the other cars unbought, only the last-car achievement is
		// expected.
		var play = Play.Cars (20000).Run ("call CarSelectionUIHandler.BuyVehicle 9");
		Assert.True (play.Said ("achievement unlocked " + AchievementHandler.ACH_LastCar));
		Assert.False (play.Said ("achievement unlocked " + AchievementHandler.ACH_AllCars));

		play = new Play ().Run ("wait 0.1");
		// Cars 1 to 9 are marked owned after the first frame, so buying car 10 completes the
		// string and earns the all-cars achievement.
		PlayerPrefs.SetString (StaticVariables.sv_prefVehiclesBought, "1111111110");
		PlayerPrefs.SetInt (StaticVariables.sv_iprefMoneyEarned, 20000);
		play.Run ("Play", "wait 0.1", "call CarSelectionUIHandler.BuyVehicle 9");
		Assert.True (play.Said ("achievement unlocked " + AchievementHandler.ACH_AllCars));
	}

	[Fact]
	public void TwoVideosUnlockCarTwoWithoutMoney ()
	{
		var play = Play.Cars ();
		// Count_2 shows the videos car 2 still needs, going 2, 1, 0; at 0 car 2 is owned while
		// money stays 0, its video button hides and videounlock is cleared.
		Assert.Equal ("2", play.Text ("Count_2"));
		play.Run ("call VehicleVideoManager.WatchVideoToUnlock");
		Assert.Equal ("1", play.Text ("Count_2"));
		play.Run ("call VehicleVideoManager.WatchVideoToUnlock");
		Assert.Equal ("0", play.Text ("Count_2"));
		Assert.Equal ("1100000000", PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought));
		Assert.Equal (0, Play.Money);
		Assert.False (play ["watchVideoBtn1"].activeSelf);
		Assert.False (VehicleVideoManager.videounlock);
	}

	[Fact]
	public void RewardedVideoAddsCashOnTheCarScreen ()
	{
		var play = Play.Cars ().Run ("call CarSelectionUIHandler.WatchVideoForReward");
		Assert.Equal (500, Play.Money);
		Assert.Equal ("500", play.Text ("mtext_playerMoney"));
		Assert.True (play.Said ("Toast: 500 cash added successfully..."));
	}

	[Fact]
	public void BeforeAdsAreReadyVideosOnlyToast ()
	{
		// These calls run before any frame has stepped; each video action is expected to toast
		// "getting ready" once, changing neither money nor Count_2.
		var play = new Play ("CarSelection");
		PlayerPrefs.SetInt (StaticVariables.sv_videoCount, 2);
		play.Run ("call CarSelectionUIHandler.WatchVideoForReward", "call VehicleVideoManager.WatchVideoToUnlock");
		Assert.Equal (2, play.Count ("Toast: Video is getting ready, please wait"));
		Assert.Equal (0, Play.Money);
		Assert.Equal ("2", play.Text ("Count_2"));

		StaticVariables.sv_ilevelSelected = 1;
		// In a level, continuing after a fail without a ready video leaves the Z value unchanged
		// over 0.2 s.
		play = new Play ("Game_Theme_1").Run ("wait 0.1", "call LevelFailTween.CloseButtonClicked", "call LevelFailTween.ContinueButtonClicked");
		float z = play.Z;
		play.Run ("wait 0.2");
		Assert.Equal (z, play.Z);
		Assert.True (play.Said ("Toast: Video is getting ready, please wait"));
	}

	[Fact]
	public void CarStorePanelComesInAndGoesBack ()
	{
		// Two seconds after CarStore the panel is fully shown: the backdrop is at alpha 1 and
		// catches taps, the panel sits at its origin and the close button is at scale 1.
		// CloseStore undoes each of these and sends the panel to y 1000.
		var play = Play.Cars ().Run ("CarStore", "wait 2");
		Assert.Equal (1, play.Image ("mImg_storeAlpha").color.a);
		Assert.True (play.Image ("mImg_storeAlpha").raycastTarget);
		Assert.Equal ("(0, 0, 0)", play.At ("script_store"));
		Assert.Equal (1, play ["mImg_closeStore"].transform.localScale.x);
		play.Run ("CloseStore", "wait 2");
		Assert.Equal (0, play.Image ("mImg_storeAlpha").color.a);
		Assert.False (play.Image ("mImg_storeAlpha").raycastTarget);
		Assert.Equal ("(0, 1000, 0)", play.At ("script_store"));
		Assert.Equal (0, play ["mImg_closeStore"].transform.localScale.x);
	}

	[Fact]
	public void UnlockAllCarsIsRefusedUnpaidAndOpensEveryCarWhenPaid ()
	{
		// Unpaid, unlocking all cars changes no flag but logs the refusal and asks billing for its
		// inventory.
		var play = Play.Cars ().Run ("call CarSelectionUIHandler.UnlockAllCarsOnPurchase");
		Assert.Equal ("1000000000", PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought));
		Assert.True (play.Said ("unlockallcars not paid"));
		Assert.True (play.Said ("Billing: inventory asked"));

		// After the allSkus[7] purchase succeeds and 1.5 s pass, every flag is "1" and each car
		// shows its select button.
		GoogleIABManager.purchaseSucceeded (new GooglePurchase { productId = InAppPurchaseManager.allSkus [7] });
		play.Run ("wait 1.5");
		Assert.Equal ("1111111111", PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought));
		for (int car = 2; car <= 10; car++)
		{
			play.Run ("NextCar", "wait 1");
			Assert.True (play ["script_select"].activeSelf);
		}
	}

	[Fact]
	public void CarScreenWithEveryCarOwnedHidesItsOffersAndShowsTheStoredCounts ()
	{
		var play = new Play ("CarSelection");
		// VideoKeys[0..8] hold the counts for cars 2 to 10, so storing 11 + i means car n must
		// show 9 + n, for example 11 for car 2 and 19 for car 10.
		PlayerPrefs.SetString (StaticVariables.sv_prefVehiclesBought, "1111111111");
		for (int i = 0; i < 9; i++)
			PlayerPrefs.SetInt (Play.VideoKeys [i], 11 + i);
		play.Run ("wait 1");
		foreach (string name in new [] { "watchVideoBtn1", "watchVideoBtn9", "script_UnlockCars", "script_watchVideo", "store_unlockAllCarsBtn", "shareBtn1", "shareBtn2" })
			Assert.False (play [name].activeSelf);
		for (int car = 2; car <= 10; car++)
			Assert.Equal ("" + (9 + car), play.Text ("Count_" + car));
	}

	[Fact]
	public void LeavingTheCarsGoesToTheLevelsOrThroughTheLoadingScreenToTheMenu ()
	{
		// Selecting car 2 stores 2 as the chosen car and goes straight to LevelSelection; CarBack
		// passes through LoadScene first and reaches MenuScene within three more seconds.
		Play.Cars ().Run ("NextCar", "wait 1", "CarSelect");
		Assert.Equal ("LevelSelection", Play.Scene);
		Assert.Equal (2, StaticVariables.sv_iselectedCar);

		var play = Play.Cars ().Run ("CarBack", "wait 0.1");
		Assert.Equal ("LoadScene", Play.Scene);
		play.Run ("wait 3");
		Assert.Equal ("MenuScene", Play.Scene);
	}

	[Fact]
	public void CarDisplayCollectsItsWheelsAndBringsTheButtonsBack ()
	{
		var play = new Play ().Run ("wait 0.1", "Play", "wait 0.1");
		// Car_1's wheels are collected in the order Wheel_1, Wheel_2; GoForward brings back the
		// ChangeGroup that the car display had hidden.
		Assert.Equal (new [] { "Wheel_1", "Wheel_2" }, play ["Car_1"].GetComponent<CarDisplayHandler> ().wheelTransform.Select (t => t.name));
		Assert.False (play ["ChangeGroup"].activeSelf);
		play.Run ("call CarDisplayHandler.GoForward");
		Assert.True (play ["ChangeGroup"].activeSelf);
	}
}
