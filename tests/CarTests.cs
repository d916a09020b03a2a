using UnityEngine;
using Xunit;

public class CarTests
{
	static Play Cars (int money = 0)
	{
		var play = new Play ().Run ("wait 0.1");
		PlayerPrefs.SetInt (StaticVariables.sv_iprefMoneyEarned, money);
		return play.Run ("Play", "wait 1.5");
	}

	[Fact]
	public void BuyingTwoCarsInARowPaysForEachAndSendsTheShortToTheStore ()
	{
		var play = Cars (3000).Run ("NextCar", "wait 1", "BuyCar");
		Assert.Equal (2000, Play.Money);
		Assert.Equal ("1100000000", PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought));
		Assert.True (play ["script_select"].activeSelf);
		Assert.False (play ["watchVideoBtn1"].activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt (StaticVariables.sv_videoCount));
		Assert.Equal ("2000", play ["mtext_playerMoney"].GetComponent<UnityEngine.UI.Text> ().text);

		play.Run ("NextCar", "wait 1", "BuyCar");
		Assert.Equal (2000, Play.Money);
		Assert.Equal ("1100000000", PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought));
		Assert.Equal ("Store", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockAllCarsIsRefusedUnpaidAndOpensEveryCarWhenPaid ()
	{
		var play = Cars ().Run ("call CarSelectionUIHandler.UnlockAllCarsOnPurchase");
		Assert.Equal ("1000000000", PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought));
		Assert.True (play.Said ("Billing: inventory asked"));

		GoogleIABManager.purchaseSucceeded (new GooglePurchase { productId = InAppPurchaseManager.allSkus [7] });
		play.Run ("wait 1.5");
		Assert.Equal ("1111111111", PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought));
		Assert.False (play ["watchVideoBtn9"].activeSelf);
		for (int car = 2; car <= 10; car++)
		{
			play.Run ("NextCar", "wait 1");
			Assert.True (play ["script_select"].activeSelf);
		}
	}
}
