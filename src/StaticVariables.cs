/// <summary>
/// The PlayerPrefs keys and the state every screen shares.
/// </summary>
public class StaticVariables
{
	/// <summary>
	/// Highest level reached; LevelWin only raises it, to the won level plus one.
	/// </summary>
	public static string sv_iprefLevels = "iprefLevels";
	public static string sv_iprefMoneyEarned = "iprefMoneyEarned";
	public static string sv_prefVehiclesBought = "prefVehiclesBought";
	/// <summary>
	/// One character per level; a win writes "1" at the index equal to the level number, so winning
	/// level 3 sets index 3.
	/// </summary>
	public static string sv_LevelSelectionArray = "LevelSelectionArray";
	public static string sv_LevelSelectionWatchVideoArray = "LevelSelectionWatchVideoArray";
	/// <summary>
	/// Video counts for cars 2 to 10 in this order; VehicleVideoManager picks one by car number
	/// minus 2.
	/// </summary>
	public static string sv_videoCount = "videoCount";
	public static string sv_videoCount2 = "videoCount2";
	public static string sv_videoCount3 = "videoCount3";
	public static string sv_videoCount4 = "videoCount4";
	public static string sv_videoCount5 = "videoCount5";
	public static string sv_videoCount6 = "videoCount6";
	public static string sv_videoCount7 = "videoCount7";
	public static string sv_videoCount8 = "videoCount8";
	public static string sv_videoCount9 = "videoCount9";
	public static string sv_helpShow = "helpShow";
	public static string sv_shareBtn1 = "shareBtn1";
	public static string sv_shareBtn2 = "shareBtn2";
	// Level N's stars are stored under this prefix + N.
	public static string _levelStarsData = "levelStars";

	/// <summary>
	/// Shared state kept in static fields, so it keeps its values across scene loads.
	/// </summary>
	public static e_MenuState enum_MenuState;
	public static e_SCENE_STATE mCurrentScene;
	public static string sv_sLoadScene;
	public static int sv_iInitialLevel;
	/// <summary>
	/// The level being played; LevelWin keys its stars by it and opens the level after it.
	/// </summary>
	public static int sv_ilevelSelected;
	public static int sv_iThemeNumber;
	public static int sv_iselectedCar;
}
