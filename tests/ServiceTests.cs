using UnityEngine;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void PlayGamesSignsInShowsSavesAndUnlocks ()
	{
		GSConfig.isSignG = false;
		new Play ().Run ("wait 0.1");
		Assert.Equal (new int [18], PlayerPrefsX.GetIntArray ("objCollectedCount"));
		var play = new Play ();
		PlayerPrefsX.SetIntArray ("objCollectedCount", Enumerable.Range (1, 18).ToArray ());
		play.Run ("wait 0.1", "call GSConfig.ShowAchievements");
		Assert.True (GameConfigs2015.ShowAchievementsOnSignIn);
		Assert.True (GSConfig.isSignG);
		Assert.Equal (18, GSConfig.objCollectList [17]);

		play.Run ("call GSConfig.ShowAchievements", "call GSConfig.ShowLeaderBoard", "call GSConfig.SaveMyDataSavedGames", "call GSConfig.ShowSavedGames");
		Assert.True (play.Said ("Play Games: shows the achievements"));
		Assert.True (play.Said ("Play Games: shows leaderboard " + GSConfig.LeaderBoardID));
		Assert.True (play.Said ("trainsimSavedKey holds 1_1_1"));

		PlayerPrefs.SetInt (StaticVariables.sv_iprefLevels, 10);
		play.Run ("call GSConfig.CheckAchievments");
		string[] ids = { GSConfig.ACH_1, GSConfig.ACH_2, GSConfig.ACH_3, GSConfig.ACH_4 };
		Assert.Equal (4, ids.Distinct ().Count (id => play.Said ("achievement unlocked " + id)));
		Assert.False (play.Said ("achievement unlocked " + GSConfig.ACH_5));
	}
}
