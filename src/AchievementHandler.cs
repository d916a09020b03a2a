/*
 * Unlocks one of two Play Games achievements by id, only when gameConfigs.ForMobile is set. The
 * first enabled instance is kept in staticscript for other scripts to reach, and disabling any
 * instance clears it.
 */
using UnityEngine;
using Prime31;

/// <summary>
/// Unlocks the car achievements on Play Games.
/// </summary>
public class AchievementHandler : MonoBehaviour
{
	public static AchievementHandler staticscript;

	public static string ACH_LastCar = "ACHIEVEMENT_LAST_CAR_ID_PLACEHOLDER";
	public static string ACH_AllCars = "ACHIEVEMENT_ALL_CARS_ID_PLACEHOLDER";

	void OnEnable ()
	{
		if (staticscript == null) 
		{
			staticscript = this;
		}
	}

	void OnDisable ()
	{
		if (staticscript != null) 
		{
			staticscript = null;
		}
	}

	public void LastCarBought ()
	{
		Unlock (ACH_LastCar);
	}

	public void AllCarsBought ()
	{
		Unlock (ACH_AllCars);
	}

	void Unlock (string _id)
	{
		if (gameConfigs.ForMobile) 
		{
			PlayGameServices.unlockAchievement (_id, true);
		}
	}
}
