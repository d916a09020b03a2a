/*
 * Runs the level-selection screen: it scales the level list in, shows the medal for the level the
 * swipe control points at, and opens or closes a store overlay. Start reads PlayerPrefs to hide
 * buy buttons for content already owned, then starts UiAllIn. When the UiAllIn scale tween
 * completes, it calls StateSet, which shows the first medal and sets the menu state. Update
 * watches SwipeControl.mee.currentValue and calls MedalDisplay whenever it changes. ThemeLoad
 * stores a scene name in StaticVariables.sv_sLoadScene and then loads "LoadScene".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelSelectionManager : MonoBehaviour
{

    public static LevelSelectionManager staticscript;

    #region field

    [Header("Slide UI scripts")]
    public SlideUI script_back;
    [Header("Slide UI scripts")]
    public SlideUI script_watchVideo;
    [Header("Slide UI scripts")]
    public SlideUI script_storeBtn;
    public SlideUI script_UnlockLevels;
    public SlideUI script_more;
    public SlideUI script_select;
    public SlideUI script_panel;
    public SlideUI script_store;
    public SlideUI script_storeItems;

    [Header("Slide UI scripts")]
    public Vector2 mv_backPosi;
    [Header("Slide UI scripts")]
    public Vector2 m_watchVideoBtnPos;
    [Header("Slide UI scripts")]
    public Vector2 storeBtnPos;
    public Vector2 mv_UnlockLevelsPosi;

    public Vector2 mv_morePosi;
    public Vector2 mv_selectPosi;
    public Vector2 mv_panelPosi;
    public Vector2 mv_store;
    public Vector2 mv_storeItems;

    public GameObject mg_levelSelectionParent;

    public bool mb_userLevelSwipe;
    /// <summary>
    /// The last swipe position that Update handled. It starts at 0, so a first position of 0
    /// triggers no MedalDisplay; StateSet covers that case.
    /// </summary>
    private int mi_levelShown;
    public Image mImg_badge;
    public Sprite sprite_bronze;
    public Sprite sprite_silver;
    public Sprite sprite_gold;

    #region StoreRedirect.Menu
    public BuyUnlockAnimation script_unlockAnim;
	public Text mtext_playerMoney;

	public GameObject store_NoadsBtn;
	public GameObject store_unlockAllCarsBtn;
	public GameObject store_unlockAllLevelsBtn;
	public GameObject store_unlockAllCarsAndLevelsBtn;
	public GameObject restorebtn;

	public string WatchVideoValue;

    public Image mImg_storeAlpha;
    public Image mImg_closeStore;
    public Text[] PriceTexts;
    #endregion
    #endregion
    #region Store

    public void UnlockAllLevelsOnPurchase()
	{
		// Starts the purchase of the product at index 6 of InAppPurchaseManager.allSkus; nothing
		// here unlocks levels directly.
		GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [6]);
	}
	void OnEnable()
	{
		if(staticscript == null){
			staticscript = this;
		}
	}
	void OnDisable()
	{
		if(staticscript != null)
		{
			staticscript = null;
		}
	}
	public void WatchVideoForReward()
	{ 	
	    print("show video");
		if (Advertisement.IsReady ("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = result => {

				Debug.Log("UnityAdsss="+ result.ToString());
				// Only a "Finished" result adds the 500 coins; other results do nothing.
				if(result.ToString()=="Finished"){
					MenuManager_New.AddCoins (500);
					gameConfigs.mee.jarToast ("500 cash added successfully...");
				}
			}};
			Advertisement.Show ("rewardedVideo",options);
		}
		else if(gameConfigs.mee){
			gameConfigs.mee.jarToast ("Video is getting ready, please wait");
		}
	}
	void Start() {
		Debug.Log ("level array::"+StaticVariables.sv_LevelSelectionArray+":::ipreflevels:::"+StaticVariables.sv_iprefLevels);
		Debug.Log(PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels)+"levels:::"+PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray));
		//Code snippet to disable Buy buttons if user has already bought them
		if(PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) == 15 && PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray) == "111111111111111"){
			PurchaseSuccess_Levels();
		}
		if(PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought)== "1111111111"){
			store_unlockAllCarsBtn.SetActive(false);
		}
		// The combined button is hidden only when the level test and the ten-'1' vehicle test both
		// pass.
		if(PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) == 15 && PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray) == "111111111111111" && PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought)== "1111111111"){
			store_unlockAllCarsAndLevelsBtn.gameObject.SetActive(false);
		}
		UpdateMoneyText ();
		StaticVariables.mCurrentScene = e_SCENE_STATE.LevelSelection;
		// Starts after the owned-content checks, so the hidden buttons are already off when the
		// list scales in.
		StartCoroutine (UiAllIn (0.5f));

		//For sound toggle
		if(SoundManager.staticscript != null) {
			SoundManager.staticscript.LevelSelectionPage ();
		}
		MenuManager_New.lastLoadedPage = "levelselection";
    }
	public void LoadStorePage()
	{
		Application.LoadLevel("Store");
	}
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			WebViewExit._instance.ShowExit();
		}
		// A swipe to another level shows that level's medal.
		if(mi_levelShown != SwipeControl.mee.currentValue)
		{
			mi_levelShown = SwipeControl.mee.currentValue;
			// The flag lets MedalDisplay run, and MedalDisplay resets it, so each change of
			// currentValue produces one medal update.
			mb_userLevelSwipe = true;
			MedalDisplay();
		}
	}

	public void UpdateMoneyText() {
		mtext_playerMoney.text = PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned).ToString();
	}

	#endregion

	#region Tween
	public IEnumerator UiAllIn(float _delay) {

		//Wait
		yield return new WaitForSeconds(_delay);

		//Wait
		yield return new WaitForSeconds(0.25f);

		//Game layer root tween
		iTween.ScaleTo (mg_levelSelectionParent, iTween.Hash ("Scale", Vector3.one, "Time", 1, "easetype", iTween.EaseType.easeOutBack, "OnComplete", "StateSet", "OnCompleteTarget", gameObject));
		// iTween does not block, so the unlock animation starts together with the scale tween
		// rather than after it; UiAllIn(0.5f) starts both 0.75 s after the call.
		ButtonUnlockAnim ();
	}
	public void UiAllOut() {
		print ("out");
		// Uses the same StateSet completion, so StateSet and InitialCheck also run when the list
		// scales out for the store.
		iTween.ScaleTo (mg_levelSelectionParent, iTween.Hash ("Scale", Vector3.zero, "Time", 1, "easetype", iTween.EaseType.easeOutBack,"OnComplete","StateSet", "OnCompleteTarget", gameObject));
	}
	public void StateSet(){
		// Reads the medal for the current swipe position; this shows the medal of the first level
		// on entry.
		staticscript.InitialCheck ();
		StaticVariables.enum_MenuState = e_MenuState.LevelSelection;
	}
	public void BarInfo(string _funcName, float _value)
	{
		// The tween always starts at 0. _funcName must name a method on this GameObject; that
		// method receives each value, so a _value of 1 feeds it 0 to 1 over 0.5 s after a 0.12 s
		// delay.
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", _value, "time", 0.5f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", _funcName, "easeType", iTween.EaseType.linear));

	}
	public void ThemeLoad() {
		// Each case from 1 to 25 sets sv_ilevelSelected to the same number and the theme to 1; any
		// other sv_iInitialLevel leaves both unchanged.
		switch (StaticVariables.sv_iInitialLevel) {
		case 1: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 1;
			break;
		case 2: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 2;
			break;
		case 3: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 3;
			break;
		case 4: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 4;
			break;
		case 5: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 5;
			break;
		case 6: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 6;
			break;
		case 7: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 7;
			break;
		case 8: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 8;
			break;
		case 9: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 9;
			break;
		case 10: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 10;
			break;
		case 11: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 11;
			break;
		case 12: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 12;
			break;
		case 13: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 13;
			break;
		case 14: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 14;
			break;
		case 15: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 15;
			break;
		case 16: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 16;
			break;
		case 17: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 17;
			break;
		case 18: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 18;
			break;
		case 19: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 19;
			break;
		case 20: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 20;
			break;
		case 21: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 21;
			break;
		case 22: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 22;
			break;
		case 23: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 23;
			break;
		case 24: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 24;
			break;
		case 25: StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected = 25;
			break;
			
		}

		// The scene name goes into sv_sLoadScene so that LoadScene can load it asynchronously;
		// with a theme other than 1 or 2, no scene loads.
		if (StaticVariables.sv_iThemeNumber == 1) {
			StaticVariables.sv_sLoadScene = "Game_Theme_1";
			UnityEngine.SceneManagement.SceneManager.LoadScene ("LoadScene");
		} else if (StaticVariables.sv_iThemeNumber == 2) {
			StaticVariables.sv_sLoadScene = "Game_Theme_2";
			UnityEngine.SceneManagement.SceneManager.LoadScene ("LoadScene");
		} 

	}
	void InitialCheck() {
		// The key is _levelStarsData plus the 1-based level number, so a currentValue of 0 reads
		// level 1. Values 1, 2 and 3 pick bronze, silver and gold; any other value leaves the
		// badge as it is.
		switch (PlayerPrefs.GetInt (StaticVariables._levelStarsData + (SwipeControl.mee.currentValue + 1).ToString ())) {
		case 1:	
			Debug.Log ("Bronze");

			mImg_badge.sprite = sprite_bronze;

			//play badge tween
			BadgeEffect ();
			break;
		case 2:	
			Debug.Log ("Silver");

			mImg_badge.sprite = sprite_silver;

			//play badge tween
			BadgeEffect ();
			break;
		case 3:	
			Debug.Log ("Gold");

			mImg_badge.sprite = sprite_gold;

			//play badge tween
			BadgeEffect ();

			break;
		}
	}
	public void MedalDisplay() {
		// Runs only after Update has flagged a change of level.
		if (!mb_userLevelSwipe)
			return;
		
		mb_userLevelSwipe = false;

		// Hides the badge first, so a level whose stored value is 0 or above 3 shows no badge;
		// BadgeEffect scales it back up for values 1 to 3.
		mImg_badge.transform.localScale = Vector3.zero;
		switch (PlayerPrefs.GetInt (StaticVariables._levelStarsData + (SwipeControl.mee.currentValue + 1).ToString ())) {
		case 1:

			mImg_badge.sprite = sprite_bronze;

			//play badge tween
			BadgeEffect ();
			break;
		case 2:	

			mImg_badge.sprite = sprite_silver;

			//play badge tween
			BadgeEffect ();
			break;
		case 3:	

			mImg_badge.sprite = sprite_gold;

			//play badge tween
			BadgeEffect ();
			break;
		}
	}
    public void BadgeEffect()
    {
        // Scales to one over 1 s with a bounce; MedalDisplay sets the scale to zero first, so the
        // pop is visible.
        iTween.ScaleTo(mImg_badge.gameObject, iTween.Hash("Scale", Vector3.one, "Time", 1, "easeType", iTween.EaseType.easeOutBounce));
    }

    public void ButtonUnlockAnim()
	{
		script_unlockAnim.UnlockLevelBtn ();
	}
	#endregion

	#region Screen fade
	void Fade(float _fromvalue, float _toValue) {
		iTween.ValueTo (gameObject, iTween.Hash ("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));

	}
	void FadeValue(float _value) {
		mImg_storeAlpha.color = new Color (mImg_storeAlpha.color.r, mImg_storeAlpha.color.g, mImg_storeAlpha.color.b, _value);
	}

	public void StoreIn() {

		UiAllOut();


		Fade(0.0f , 1.0f );

		//Code to slide in store
		script_store.SetSlideValue(1, 0.0f, mv_store);

		//Pop buttonw
		iTween.ScaleTo(mImg_closeStore.gameObject, iTween.Hash("Scale", Vector3.one, "Time", 1, "delay", 0.75f, "easetype", iTween.EaseType.easeOutElastic));

	}

	public void StoreOut() {

		// Repeats the entry sequence from Start, so the list scales back in 0.75 s later and
		// StateSet runs again when the tween finishes.
		StartCoroutine (UiAllIn (0.5f));
		
		// The fade starts from 0.75, so the backdrop jumps to alpha 0.75 and reaches 0 about 0.47
		// s after the call.
		Fade (0.75f, 0.0f);
		
		//Sliding store back
		script_store.SetSlideValue(1, 0.0f, new Vector2(0,1000f));

		//Pop buttonw
		iTween.ScaleTo(mImg_closeStore.gameObject, iTween.Hash("Scale", Vector3.zero, "Time", 1, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));

	}

	//Purchase
	public void PurchaseSuccess_Levels() {
		print("unlock all levels  suc");
		//Deactivate unlock button and watchvideo as 
		script_watchVideo.gameObject.SetActive (false);
		// Hides the on-screen unlock controls and the store's unlock-all-levels button; Start also
		// calls this when all levels are already owned.
		script_UnlockLevels.gameObject.SetActive (false);

		store_unlockAllLevelsBtn.gameObject.SetActive(false);
	

	}
	public void DisableCarsAndLevelsBtn()
	{
        store_unlockAllCarsAndLevelsBtn.gameObject.SetActive(false);
        // Also reaches into CarSelectionUIHandler.staticscript, so that component must be enabled
        // with its reference set when this runs.
        CarSelectionUIHandler.staticscript.store_unlockAllCarsAndLevelsBtn.gameObject.SetActive (false);
	}
	#endregion

}
