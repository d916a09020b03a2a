/*
 * Checks the Play Games and billing hooks by starting the menu, calling GSConfig and
 * GoogleIABManager entry points directly, then reading PlayerPrefs and the log lines they write.
 * Play Games sign-in state lives in the static GSConfig.isSignG, so the first test clears it
 * before starting.
 */
using UnityEngine;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void PlayGamesSignsInShowsSavesAndUnlocks ()
	{
		// Signed out, a first start stores eighteen zeros; the second run, prefilled with 1 to 18,
		// signs in when achievements are asked and loads that array into objCollectList.
		GSConfig.isSignG = false;
		new Play ().Run ("wait 0.1");
		Assert.Equal (new int [18], PlayerPrefsX.GetIntArray ("objCollectedCount"));
		var play = new Play ();
		PlayerPrefsX.SetIntArray ("objCollectedCount", Enumerable.Range (1, 18).ToArray ());
		play.Run ("wait 0.1", "call GSConfig.ShowAchievements");
		Assert.True (GameConfigs2015.ShowAchievementsOnSignIn);
		Assert.True (GSConfig.isSignG);
		Assert.Equal (18, GSConfig.objCollectList [17]);

		// After 700 coins are added, the saved-games write logs 1_700_1.
		play.Run ("call MenuManager_New.AddCoins 700", "call GSConfig.ShowAchievements", "call GSConfig.ShowLeaderBoard", "call GSConfig.SaveMyDataSavedGames", "call GSConfig.ShowSavedGames");
		Assert.True (play.Said ("Play Games: shows the achievements"));
		Assert.True (play.Said ("Play Games: shows leaderboard " + GSConfig.LeaderBoardID));
		Assert.True (play.Said ("trainsimSavedKey holds 1_700_1"));

		PlayerPrefs.SetInt (StaticVariables.sv_iprefLevels, 10);
		play.Run ("call GSConfig.CheckAchievments");
		string[] ids = { GSConfig.ACH_1, GSConfig.ACH_2, GSConfig.ACH_3, GSConfig.ACH_4 };
		// Distinct keeps two identical IDs from counting twice, so with ten levels the first four
		// achievements unlock and the fifth does not.
		Assert.Equal (4, ids.Distinct ().Count (id => play.Said ("achievement unlocked " + id)));
		Assert.False (play.Said ("achievement unlocked " + GSConfig.ACH_5));
	}

	[Fact]
	public void PurchasesStartWithTheStoreAndPaidAnswersGrantTheirProducts ()
	{
		// The price list and billing support arrive within four seconds, but the inventory request
		// only comes in the following two.
		var play = new Play ().Run ("wait 4");
		Assert.Equal ("1|2|3", PlayerPrefs.GetString (InAppPurchaseManager.pricesArrayKey));
		Assert.True (play.Said ("billingSupportedEvent"));
		Assert.False (play.Said ("Billing: inventory asked"));
		play.Run ("wait 2");
		Assert.True (play.Said ("Billing: inventory asked"));

		string[] skus = InAppPurchaseManager.allSkus;
		// Seven SKUs arrive as purchases and the eighth as a consumed purchase; together they set
		// no-ads, 330000 money, fifteen levels and full level and vehicle strings.
		for (int i = 0; i <= 6; i++)
			GoogleIABManager.purchaseSucceeded (new GooglePurchase { productId = skus [i] });
		GoogleIABManager.consumePurchaseSucceeded (new GooglePurchase { productId = skus [7] });
		GoogleIABManager.purchaseSucceeded (new GooglePurchase { productId = "unknown" });
		Assert.Equal ("true", PlayerPrefs.GetString (gameConfigs.NoAdsDone));
		Assert.Equal (330000, Play.Money);
		Assert.Equal (15, PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels));
		Assert.Equal ("111111111111111", PlayerPrefs.GetString (StaticVariables.sv_LevelSelectionArray));
		Assert.Equal ("1111111111", PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought));
		play.Run ("Play", "wait 0.1", "CarBack", "wait 3");
		Assert.True (play.Said ("unknown is not owned"));
		Assert.Equal ("MenuScene", Play.Scene);
		// The whole log holds a single interstitial line, so returning to the menu after the
		// no-ads purchase logs no further interstitial.
		Assert.Equal (1, play.Count ("interstitial ad shown"));
	}
}
