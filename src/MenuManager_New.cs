/*
 * Drives the main menu scene. On Start it writes default save values into PlayerPrefs, hides the
 * store, shows the menu page and initializes Unity Ads if that hasn't happened yet. Other scripts
 * reach it through the static staticscript field and call its In and Out methods to show or hide
 * the store, sale, about, settings and daily bonus pages. Most page changes are SetActive toggles,
 * some delayed by coroutines or by name-based Invoke so animations can finish. AddCoins is static
 * and needs no instance.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using System.Collections.Generic;

public class MenuManager_New : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance that gets enabled and cleared on disable; the static AddCoins
	/// doesn't rely on it.
	/// </summary>
	public static MenuManager_New staticscript;
	[Header ("PopEffect GameObjects")]
	public MenuPopUpEffects script_menuUI;
	public GameObject script_settingsUI;
	
	[Header ("Slide Effect GameObject")]
	public SlideUI script_dailyBonus;
	[Header ("Slide Effect Positions")]
	public Vector3 mv_dailyBonus;

	public Vector3 mv_settingPanelSlide;

	[Header ("SlideEffect GameObject")]
	public SlideUI script_settingsPanel;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start sets "menu", and Store.BackBtnLoad
	/// reads it to choose the scene to return to.
	/// </summary>
	public static string lastLoadedPage;

	public GameObject MenuPage;
	public GameObject StorePage;
	public GameObject salePage;
	public GameObject AboutPage;
	delegate void CallFunction();
	CallFunction callBack;

	/// <summary>
	/// Tracks whether AboutPage is shown; only AboutInfoIn and AboutInfoOut change it.
	/// </summary>
	[HideInInspector]public bool b_about;

	void Awake()
	{
	}

	void OnEnable ()
	{
		// A second enabled instance leaves the existing reference in place.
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
		
	void Start ()
	{
		// The defaults are written before anything below reads the saved values.
		PlayerPrefsSet ();
		StaticVariables.enum_MenuState = e_MenuState.Menu;
		StoreOut ();
		StartCoroutine (MenuIn (0.0f));
		// GetInt returns 0 for a missing key, so a never-stored bonus flag acts like 0 and skips
		// this branch; only a nonzero value calls CallMenuUI.
		if (PlayerPrefs.GetInt (DailyBonusScript._dailyBonusClaimed) == 0) {
		} else {
			CallMenuUI();
		}
		// Uses Unity's object truth test, so the config actions and buttons run only when
		// gameConfigs.mee exists.
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.MENU_page, 2);
			PlusButtonsAPIExample.mee.ShoweButtons();
		}
		lastLoadedPage = "menu";


		if(!Advertisement.isInitialized)
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);	
	}

	void Update(){
	}

	public void CallMenuUI ()
	{
		MenuPage.SetActive (true);
	}

	public void BarIn ()
	{
	}

	public void BarOut ()
	{
		// Invoke finds MenuOut by its name after 0.25 s, so renaming that method breaks this call
		// without a compile error.
		Invoke ("MenuOut",0.25f);
	}

	/// <summary>
	/// Waits _delay seconds before showing the menu page; Start passes 0.
	/// </summary>
	public IEnumerator MenuIn (float _delay)
	{
		yield return new WaitForSeconds (_delay);

		MenuPage.SetActive (true);
	}

	public void MenuOut ()
	{
		StartCoroutine (script_menuUI.OnExitAnimation (0.15f));
		MenuButtonSlideHandler.staticscript.OutMenuButton (0.6f,0.45f, 0.3f, 0.15f);
	}

	/// <summary>
	/// Waits _delay seconds, then runs the menu entry animation; SettingsOut passes 0.75 s so the
	/// settings panel slides out first.
	/// </summary>
	public IEnumerator MenuUIBtn (float _delay)
	{
		yield return new WaitForSeconds (_delay);

		StartCoroutine (script_menuUI.OnEntryAnimation (e_MenuState.Menu, 0.75f));
	}

	//Settings

	public IEnumerator SettingsIn (float _delay)
	{
		Debug.Log ("settings in");

		yield return new WaitForSeconds (_delay);

		SlideInSettings ();
	}

	public void SettingsOut ()
	{
		SlideOutSettings ();
		StartCoroutine (MenuUIBtn (0.75f));
	}

	/// <summary>
	/// Tweens a float from _fromvalue to _toValue over 0.35 s after a 0.12 s delay. Each step goes
	/// to FadeValue and the end calls SlideInSettings, both looked up by name.
	/// </summary>
	void Fade (float _fromvalue, float _toValue)
	{
		iTween.ValueTo (gameObject, iTween.Hash ("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f,
			"onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear,
			"OnComplete", "SlideInSettings", "OnCompleteTarget", gameObject));
	}

	public void FadeValue (float _value)
	{
	}

	// In Settings Panel

	void SlideInSettings ()
	{
	}

	void SlideOutSettings ()
	{
		if(gameConfigs.mee)
		{
			PlusButtonsAPIExample.mee.ShoweButtons ();
		}
		SettingsButtonHandler._instance.SettingsPanelOut ();
	}

	public void AboutInfoIn ()
	{
		AboutPage.SetActive (true);
		b_about = true;
	}

	public void AboutInfoOut ()
	{
		AboutPage.SetActive (false);
		b_about = false;
	}

	/// <summary>
	/// Same timing as the other Fade, but each step goes to the method named by _functCall, which
	/// must take one float. No completion call is made.
	/// </summary>
	void Fade (string _functCall, float _fromvalue, float _toValue)
	{
		iTween.ValueTo (gameObject, iTween.Hash ("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f,
			"onupdatetarget", gameObject, "onupdate", _functCall, "easeType", iTween.EaseType.linear));
	}

	public void IntergerInfo (float _value)
	{
	}

	public void AboutInfo (float _value)
	{
	}

	//Store
	public IEnumerator StoreIn (float _delay)
	{
		yield return new WaitForSeconds (_delay);

		StorePage.SetActive (true);
	}

	void SlideInStore ()
	{
		
	}

	public void StoreOut ()
	{
		StorePage.SetActive (false);
	}

	public void SlideOutStore ()
	{
	}

	/// <summary>
	/// Fades from 0 to 0.75 and slides the bonus panel to mv_dailyBonus; the log records the
	/// balance before a claim.
	/// </summary>
	public void DailyBonusIn ()
	{
		Fade (0.0f, 0.75f);
		script_dailyBonus.SetSlideValue (1.0f, 0.0f, mv_dailyBonus);
		Debug.Log ("Money Before Claim:" + PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned));
	}

	/// <summary>
	/// Fades back from 0.75 to 0, slides the panel to (0, 1000), and after 1 s shows the menu page
	/// again through a name-based Invoke.
	/// </summary>
	public void DailyBonusOut ()
	{
		Fade (0.75f, 0.0f);
		script_dailyBonus.SetSlideValue (1.0f, 0.0f, new Vector2 (0f, 1000f));
		Invoke ("CallMenuUI", 1.0f);
	}

	/// <summary>
	/// Writes each default only when its key is absent, so an existing save is kept; it runs on
	/// every Start. The nine video count keys get 2 through 10, one higher for each key.
	/// </summary>
	void PlayerPrefsSet ()
	{
		if (!PlayerPrefs.HasKey (StaticVariables.sv_iprefLevels)) 
		{
			PlayerPrefs.SetInt (StaticVariables.sv_iprefLevels, 1);
		}

		if (!PlayerPrefs.HasKey (StaticVariables.sv_iprefMoneyEarned)) 
		{
			PlayerPrefs.SetInt (StaticVariables.sv_iprefMoneyEarned, 0);
		}

		if (!PlayerPrefs.HasKey (StaticVariables.sv_prefVehiclesBought)) 
		{
			PlayerPrefs.SetString (StaticVariables.sv_prefVehiclesBought, "1000000000");
		}


		if (!PlayerPrefs.HasKey (StaticVariables.sv_videoCount)) 
		{
			PlayerPrefs.SetInt (StaticVariables.sv_videoCount, 2);
		}
		if (!PlayerPrefs.HasKey (StaticVariables.sv_videoCount2)) 
		{
			PlayerPrefs.SetInt (StaticVariables.sv_videoCount2, 3);
		}
		if (!PlayerPrefs.HasKey (StaticVariables.sv_videoCount3)) 
		{
			PlayerPrefs.SetInt (StaticVariables.sv_videoCount3, 4);
		}
		if (!PlayerPrefs.HasKey (StaticVariables.sv_videoCount4)) 
		{
			PlayerPrefs.SetInt (StaticVariables.sv_videoCount4, 5);
		}
		if (!PlayerPrefs.HasKey (StaticVariables.sv_videoCount5)) 
		{
			PlayerPrefs.SetInt (StaticVariables.sv_videoCount5, 6);
		}
		if (!PlayerPrefs.HasKey (StaticVariables.sv_videoCount6)) 
		{
			PlayerPrefs.SetInt (StaticVariables.sv_videoCount6, 7);
		}
		if (!PlayerPrefs.HasKey (StaticVariables.sv_videoCount7)) 
		{
			PlayerPrefs.SetInt (StaticVariables.sv_videoCount7, 8);
		}
		if (!PlayerPrefs.HasKey (StaticVariables.sv_videoCount8)) 
		{
			PlayerPrefs.SetInt (StaticVariables.sv_videoCount8, 9);
		}
		if (!PlayerPrefs.HasKey (StaticVariables.sv_videoCount9)) 
		{
			PlayerPrefs.SetInt (StaticVariables.sv_videoCount9, 10);
		}


		if (!PlayerPrefs.HasKey (StaticVariables.sv_helpShow)) 
		{
			PlayerPrefs.SetInt (StaticVariables.sv_helpShow, 0);
		}

		if (!PlayerPrefs.HasKey (StaticVariables.sv_LevelSelectionArray)) 
		{
			PlayerPrefs.SetString (StaticVariables.sv_LevelSelectionArray, "100000000000000");
		}
		if (!PlayerPrefs.HasKey (StaticVariables.sv_LevelSelectionWatchVideoArray)) 
		{
			// Default is 25 comma-separated entries, each 3.
			PlayerPrefs.SetString (StaticVariables.sv_LevelSelectionWatchVideoArray, "3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3");
		}
		if (!PlayerPrefs.HasKey (StaticVariables.sv_shareBtn1)) 
		{
			PlayerPrefs.SetString (StaticVariables.sv_shareBtn1, "false");
		}
		if (!PlayerPrefs.HasKey (StaticVariables.sv_shareBtn2)) 
		{
			PlayerPrefs.SetString (StaticVariables.sv_shareBtn2, "false");
		}
	}

	public void SalePageIn ()
	{
		salePage.SetActive (true);
	}


	/// <summary>
	/// Adds addCoins to the stored total (500 plus 100 stores 600), then refreshes the money text
	/// on the first handler found among car selection, level selection and UIHandler; only that one
	/// handler is updated.
	/// </summary>
	public static void AddCoins(int addCoins)
	{
		PlayerPrefs.SetInt (StaticVariables.sv_iprefMoneyEarned,PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned) + addCoins);
		if (CarSelectionUIHandler.staticscript) {
			CarSelectionUIHandler.staticscript.UpdateMoneyText ();
			// Keeps the handler's cached balance equal to the newly stored total.
			CarSelectionUIHandler.staticscript._moneyEarned = PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned);
			print ("in carselection");
		} else if (LevelSelectionManager.staticscript) {
			LevelSelectionManager.staticscript.UpdateMoneyText ();

			print ("in levelselection");
		}else if (UIHandler.staticscript) {
			UIHandler.staticscript.UpdateCashText ();

			print ("in levelcomplete");
		}
			
	}

	/// <summary>
	/// Hides the bonus panel; the log shows the balance as stored at this point, for comparison
	/// with the one from DailyBonusIn.
	/// </summary>
	public void onDailyBonusClaim ()
	{
		DailyBonusOut ();
		Debug.Log ("Money after Claim:" + PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned));
	}
}
