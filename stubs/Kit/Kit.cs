// Stand-in for the publisher kit (an ad and cross-promotion service): toasts and ads are
// written to the console; the kit's buttons are its object's children; SwipeControl moves one
// item per horizontal drag.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static string MENU_page = "MENU_page";
	public static string NoAdsDone = "NoAdsDone";
	public static bool ForMobile = true;

	void Awake ()
	{
		mee = this;
		DontDestroyOnLoad (gameObject);
	}

	public void jarToast (string message) { Debug.Log ("Toast: " + message); }

	public void runActions (string page, int count)
	{
		if (PlayerPrefs.GetString (NoAdsDone) != "true")
			Debug.Log ("Kit: " + page + " interstitial ad shown");
	}
}

public class GameConfigs2015
{
	public static bool ShowAchievementsOnSignIn, ShowLeaderBoardsOnSignIn, ShowSavedGamessOnSignIn;
}

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	void Awake () { mee = this; }

	public void ShoweButtons () { Show (true); }

	public void HideButtons () { Show (false); }

	void Show (bool shown)
	{
		foreach (Transform button in transform)
			button.gameObject.SetActive (shown);
	}
}

public class WebViewExit : MonoBehaviour
{
	public static WebViewExit _instance;

	void Awake () { _instance = this; }

	public void ShowExit () { Debug.Log ("Kit: exit the game? Yes / No"); }
}

public class SwipeControl : MonoBehaviour
{
	public static SwipeControl mee;
	public int currentValue, maxValue;
	float startX;

	void Awake () { mee = this; }

	// A drag to the left goes to the next item.
	void Update ()
	{
		if (Input.GetMouseButtonDown (0))
			startX = Input.mousePosition.x;
		if (Input.GetMouseButtonUp (0) && Math.Abs (Input.mousePosition.x - startX) > 50)
			currentValue = Math.Clamp (currentValue + (Input.mousePosition.x < startX ? 1 : -1), 0, maxValue);
	}
}
