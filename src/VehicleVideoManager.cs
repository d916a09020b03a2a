using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// A car's watch-video button: each finished video takes one from the car's stored count, and
/// at zero the car is granted.
/// </summary>
public class VehicleVideoManager : MonoBehaviour
{
	// While set, BuyVehicle grants the car without payment.
	public static bool videounlock;

	[Header ("Car 2 to 10")]
	public int mi_carNumber;
	public TextMesh mtext_count;

	public void WatchVideoToUnlock ()
	{
		if (Advertisement.IsReady ("rewardedVideo")) 
		{
			Advertisement.Show ("rewardedVideo", new ShowOptions { 
				resultCallback = result => {
					if (result.ToString () == "Finished") {
						VideoWatched ();
					}
				}
			});
		} 
		else if (gameConfigs.mee) 
		{
			gameConfigs.mee.jarToast ("Video is getting ready, please wait");
		}
	}

	void VideoWatched ()
	{
		// Car 2 counts under sv_videoCount, car 3 under sv_videoCount2, up to car 10.
		string[] t_keys = { StaticVariables.sv_videoCount, StaticVariables.sv_videoCount2, StaticVariables.sv_videoCount3,
			StaticVariables.sv_videoCount4, StaticVariables.sv_videoCount5, StaticVariables.sv_videoCount6,
			StaticVariables.sv_videoCount7, StaticVariables.sv_videoCount8, StaticVariables.sv_videoCount9 };
		string t_key = t_keys [mi_carNumber - 2];
		int t_count = PlayerPrefs.GetInt (t_key) - 1;
		PlayerPrefs.SetInt (t_key, t_count);
		mtext_count.text = string.Empty + t_count;

		if (t_count == 0) 
		{
			videounlock = true;
			CarSelectionUIHandler.staticscript.BuyVehicle (mi_carNumber - 1);
			videounlock = false;
		}
	}
}
