using UnityEngine;

public class DailyBonusScript : MonoBehaviour
{
	// PlayerPrefs key of the daily bonus claim.
	public static string _dailyBonusClaimed = "dailyBonusClaimed";
}
