using UnityEngine;

/// <summary>
/// Runs the level: holds its data, starts the car, brings the fail screen in and continues the
/// level after a rewarded video or with the resumes bought.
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
