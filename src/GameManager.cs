using UnityEngine;

/// <summary>
/// Runs the level: holds its data, starts the car, brings the win or fail screen in, keeps the
/// stars and opens the next level, and continues the level after a rewarded video or with the
/// resumes bought.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager staticscript;

	public GameObject mg_levelData;

	[HideInInspector] public bool checkLevelFailVideo;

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

	public void SetLevelData (GameObject _levelData)
	{
		mg_levelData = _levelData;
		PlayerManager.staticscript.StartCar ();
	}

	public void LevelFail ()
	{
		PlayerManager.staticscript.StopCar ();
		LevelFailTween.staticscript.Fade (0f, 0.75f);
		StartCoroutine (LevelFailTween.staticscript.SlideInPanel (0.5f));
	}

	// The level's finish calls it with the stars earned.
	public void LevelWin (int _stars)
	{
		PlayerManager.staticscript.StopCar ();
		LevelWinTween.staticscript.Fade (0f, 0.75f);
		StartCoroutine (LevelWinTween.staticscript.SlideInPanel (0.5f));
		StartCoroutine (LevelWinTween.staticscript.Badge (_stars, 0.5f));

		int level = StaticVariables.sv_ilevelSelected;
		string stars = StaticVariables._levelStarsData + level;
		PlayerPrefs.SetInt (stars, Mathf.Max (_stars, PlayerPrefs.GetInt (stars)));
		// Opens the next level, as the all-levels purchase does for all of them.
		string levels = PlayerPrefs.GetString (StaticVariables.sv_LevelSelectionArray);
		if (level < levels.Length)
		{
			PlayerPrefs.SetString (StaticVariables.sv_LevelSelectionArray, levels.Remove (level, 1).Insert (level, "1"));
			PlayerPrefs.SetInt (StaticVariables.sv_iprefLevels, Mathf.Max (level + 1, PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels)));
		}
		GSConfig.CheckAchievments ();
	}

	// UnlockResumes is stored by the resumes purchase.
	public void RewardVideoAndGo ()
	{
		if (checkLevelFailVideo || PlayerPrefs.GetString ("UnlockResumes") == "true")
		{
			checkLevelFailVideo = false;
			PlayerManager.staticscript.StartCar ();
		}
	}
}
