/*
 * Tracks Google Play Games sign-in state, restores a saved integer array at startup, and offers
 * static helpers for achievements, the leaderboard and saved-game snapshots. Awake subscribes to
 * GPGManager's static authentication events and OnDisable removes those handlers; the handlers
 * keep isSignG current. The Show methods open a view if the player is signed in. Otherwise they
 * set a matching flag in GameConfigs2015 and start authentication. The achievement and snapshot
 * helpers read their values from PlayerPrefs.
 */
using UnityEngine;
using Prime31;

public class GSConfig : MonoBehaviour 

{

    #region PUBLIC
	/// <summary>
	/// Google Play Services Leaderboard ID's
	/// </summary>
	public static string LeaderBoardID = "LEADERBOARD_ID_PLACEHOLDER"; 
	

	/// <summary>
	/// Google Play Services Acheivement ID's
	/// </summary>
	public static string ACH_1 = "ACHIEVEMENT_1_ID_PLACEHOLDER";
	public static string ACH_2 = "ACHIEVEMENT_2_ID_PLACEHOLDER";
	public static string ACH_3 = "ACHIEVEMENT_3_ID_PLACEHOLDER";
	public static string ACH_4 = "ACHIEVEMENT_4_ID_PLACEHOLDER";
	public static string ACH_5 = "ACHIEVEMENT_5_ID_PLACEHOLDER";
	public static string[] Ach_all = {};

	/// <summary>
	/// Static and shared by all callers; only the two authentication handlers below change it.
	/// </summary>
	public static bool isSignG = false;

	/// <summary>
	/// Each Awake overwrites this, so it refers to the most recent instance that ran Awake.
	/// </summary>
	private static GSConfig obj;

	#endregion

	/// <summary>
	/// Starts as 18 zeros. Start replaces it with the stored array when one exists, so its length
	/// afterwards follows the stored data, not 18.
	/// </summary>
	public static int[] objCollectList = new int[18];


	#region Achievements

	/// <summary>
	/// Achievement Acknowledgement list
	/// </summary>
	public static int[] UnlockAchievementLevel = {5,10,20,40,50,75,90,101,125,150};
	public static int[] UnlockAchievementPowerups = {50,75,50,5,75};
	public static int[] UnlockAchievementUseBoosters = {1,3,4,1,4};

	#endregion

	/// <summary>
	/// Subscribing in Awake means sign-in results that arrive before Start still update isSignG.
	/// </summary>
	void Awake()
	{
		obj = this;
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent += HandleAuthenticationFailedEvent;
	}

	void Start()
	{
		Debug.Log ("------- GSCOnfig start::"+objCollectList.Length);
		print ("------- GSCOnfig start 11::"+objCollectList.Length);

		// A missing or empty stored array both count as no data. In that case the 18-zero default
		// is written out, so the next launch takes the first branch and loads it.
		if (PlayerPrefsX.GetIntArray ("objCollectedCount").Length > 0) {
			Debug.Log ("--GSConfig already have data");
			objCollectList = PlayerPrefsX.GetIntArray ("objCollectedCount");
		} else {
			Debug.Log ("--GSConfig don't have data");
			PlayerPrefsX.SetIntArray ("objCollectedCount", objCollectList);		
		}

		print ("------- GSCOnfig start 22::"+objCollectList.Length);

	}

	void Update()
	{
		
	}

	private void OnDisable()
	{
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= HandleAuthenticationFailedEvent;
	}

	#region GPGS Methods
	void authenticationSucceededEvent( string param )
	{
		isSignG = true;
	}
	
	void HandleAuthenticationFailedEvent( string param )
	{
		Debug.Log("Sign in failed GPG");
		isSignG = false;
	}

	#endregion
	#region Achievements
	
	/// <summary>
	/// Check the achievement list and unlock achievement accordingly.
	/// </summary>
	public static void CheckAchievments()
	{
		// Runs only when gameConfigs.ForMobile is set. Each threshold is tested on its own against
		// the stored level count, so a count of 9 unlocks ACH_1, ACH_2 and ACH_3 on every call,
		// including ones already unlocked.
		if (gameConfigs.ForMobile) {
			if (PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels) >= 2) {
				
				Prime31.PlayGameServices.unlockAchievement (ACH_1, true);
			}
			if (PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels) >= 4) {
				Prime31.PlayGameServices.unlockAchievement (ACH_2, true);
			}
			if (PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels) >= 8) {
				Prime31.PlayGameServices.unlockAchievement (ACH_3, true);
			}
			if (PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels) >= 10) {
				Prime31.PlayGameServices.unlockAchievement (ACH_4, true);
			}
			if (PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels) >= 12) {
				Prime31.PlayGameServices.unlockAchievement (ACH_5, true);
			}
		}
	}
	
	public static void ShowAchievements()
	{
		// Clearing the flag when signed in, and setting it before authenticate, records whether
		// the achievements view was requested while signed out.
		if (PlayGameServices.isSignedIn ()) {
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			PlayGameServices.showAchievements ();
		} else {
			GameConfigs2015.ShowAchievementsOnSignIn = true;
			PlayGameServices.authenticate ();
		}
	}
	
	public static void ShowLeaderBoard()
	{
		// Follows the same pattern as ShowAchievements, using the leaderboard flag and
		// LeaderBoardID.
		if (PlayGameServices.isSignedIn ()) {
			GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
			PlayGameServices.showLeaderboard (LeaderBoardID);
		} else {
			GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
			PlayGameServices.authenticate ();
		}
		
	}
	
	public static void checkResqueAndBlockersAchievements()
	{
		
	}

    public static void ShowSavedGames()
	{
		
		if (PlayGameServices.isSignedIn ()) {
			GameConfigs2015.ShowSavedGamessOnSignIn = false;

			// The snapshot list is shown, and then the snapshot is loaded under the same key that
			// SaveMyDataSavedGames writes.
			PlayGameServices.showSnapshotList (5, "Saved Game Progress..", false, false);
			PlayGameServices.loadSnapshot ("trainsimSavedKey");
		} else {
			GameConfigs2015.ShowSavedGamessOnSignIn = true;
			PlayGameServices.authenticate ();
		}
		
	}
	public static void SaveMyDataSavedGames()
	{
		// Joins best distance, money earned and total gems with underscores. Each key defaults to
		// 1 when absent, so stored values 1200, 500 and 3 give "1200_500_3", which is then stored
		// as UTF-8 bytes.
		string plainText = PlayerPrefs.GetInt ("bestDistance", 1)+"_"+
			PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned, 1)+"_"+PlayerPrefs.GetInt("totalGems",1);
		byte[] snapshotData = System.Text.Encoding.UTF8.GetBytes(plainText);

		// The description repeats the same three values in readable form. The MostRecentlyModified
		// policy settles conflicts by keeping the most recently modified snapshot.
		PlayGameServices.saveSnapshot ("trainsimSavedKey", true, snapshotData , 
			PlayerPrefs.GetInt("bestDistance", 1) +" Best Distance, "+PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned, 1) + 
			" Coins, "+PlayerPrefs.GetInt("totalGems", 1) + " Total Gems", GPGSnapshotConflictPolicy.MostRecentlyModified);
	}

	#endregion

}
