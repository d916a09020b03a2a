/*
 * Runs the car-selection screen. Start reads saved purchases, levels, video counters and money,
 * hides purchase controls for content already owned, and slides the panels in after half a second.
 * CameraHandler drives it with zero-based car indices through CarCost, CarUnlockCheck and BarInfo,
 * which switch between the select and buy panels and count numbers up using iTween ValueTo
 * callbacks named by string. BuyVehicle writes a '1' into the saved bought string, charges money
 * unless VehicleVideoManager.videounlock is set, retires that car's video button and counter, and
 * reports achievements. StoreIn and StoreOut fade an overlay and slide the store panels in or out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
public class CarSelectionUIHandler : MonoBehaviour {

	/// <summary>
	/// Assigned in OnEnable only when empty and cleared in OnDisable; CameraHandler calls into this
	/// screen through it.
	/// </summary>
	public static CarSelectionUIHandler staticscript;
	[Header ("Slide UI scripts")]
	public SlideUI script_Title;
	public SlideUI script_costPanel;
	public SlideUI script_back;
	public SlideUI script_UnlockCars;
	public SlideUI script_more;
	public SlideUI script_select;
	public SlideUI script_carInfoPanel;
	public SlideUI script_store;
	public SlideUI script_storeItems;
	public SlideUI script_watchVideo;

	/// <summary>
	/// Each text shows one saved video counter, read once in Start; BuyVehicle zeroes the matching
	/// counter.
	/// </summary>
	public TextMesh countText;
	public TextMesh countText1;
	public TextMesh countText2;
	public TextMesh countText3;
	public TextMesh countText4;
	public TextMesh countText5;
	public TextMesh countText6;
	public TextMesh countText7;
	public TextMesh countText8;


	public GameObject store_NoadsBtn;
	public GameObject store_unlockAllCarsBtn;
	public GameObject store_unlockAllLevelsBtn;
	public GameObject store_unlockAllCarsAndLevelsBtn;
	public GameObject restorebtn;

	/// <summary>
	/// In BuyVehicle, watchVideoBtn1 through watchVideoBtn9 belong to one-based cars 2 through 10.
	/// </summary>
	public GameObject watchVideoBtn1;
	public GameObject watchVideoBtn2;
	public GameObject watchVideoBtn3;
	public GameObject watchVideoBtn4;
	public GameObject watchVideoBtn5;
	public GameObject watchVideoBtn6;
	public GameObject watchVideoBtn7;
	public GameObject watchVideoBtn8;
	public GameObject watchVideoBtn9;
	/// <summary>
	/// Ui position
	/// </summary>
	[Header ("Slide UI position")]
	public Vector2 mv_titlePosi;
	public Vector2 mv_costPanelPosi;
	public Vector2 mv_backPosi;
	public Vector2 mv_UnlockCarsPosi;
	public Vector2 mv_morePosi;
	public Vector2 mv_selectPosi;
	public Vector2 mv_carInfoPanelPosi;
	public Vector2 mv_store;
	public Vector2 mv_storeItems;
	public Vector2 watchVideoPos;
	/// <summary>
	/// Car Info UI
	/// </summary>
	[Header ("Bar Info bar")]
	public Image mImg_barSpeed;
	[Header ("Bar Info bar")]
	public Image mImg_barBrake;
	[Header ("Bar Info bar")]
	public Image mImg_barHandling;

	/// <summary>
	/// Indexed by zero-based car index; CarCost also reads the entry before it as the count-up
	/// start.
	/// </summary>
	public int[] mi_costOfCar;

	public Text mtext_carCost;
	public Text mtext_playerMoney;

	public GameObject mg_buyBtn;

	public Image mImg_storeAlpha;
	public Image mImg_closeStore;

	public BuyUnlockAnimation script_unlockAnim;

	/// <summary>
	/// Cached copy of the saved bought string, one character per car with '1' meaning owned;
	/// re-read after each purchase.
	/// </summary>
	private string _stringVehicleBought;
	public int _moneyEarned;

	public Text[] PriceTexts;

	void OnEnable(){

		if (staticscript == null) {
			staticscript = this;
		}
	}
	void OnDisable(){
		if (staticscript != null) {
			staticscript = null;
		}
	}


	public void UnlockAllCarsOnPurchase(){

		// Only starts the Google Play purchase of the product at position 7 of allSkus; nothing
		// here changes the bought string.
		GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[7]);
	}


	public void WatchVideoForReward(){
		if (Advertisement.IsReady ("rewardedVideo")) {
			Advertisement.Show ("rewardedVideo", new ShowOptions { 
				resultCallback = result =>{
					Debug.Log("UnityAdsss=" + result.ToString());
					// Only a "Finished" result pays the 500 coins; any other outcome adds nothing.
					if(result.ToString() == "Finished"){
                        MenuManager_New.AddCoins(500);
						gameConfigs.mee.jarToast("500 cash added successfully...");
					}
				}
			});
		} else {
			if (gameConfigs.mee) {
				gameConfigs.mee.jarToast ("Video is getting ready, please wait");
			}
		}
	}


	void Start () {

		// Ten '1' characters means every car is owned, so video, share and unlock-all controls are
		// hidden at startup.
		if (PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought) == "1111111111") {
			
			PurchaseSuccess_Cars ();
            Debug.Log("CheckButtons vehicle");
		}
		// The levels button is hidden only when the stored level is exactly 15 and the level array
		// is fifteen '1' characters; the combined button also needs every car owned.
		if(PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) == 15 && PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray) == "111111111111111"){
			store_unlockAllLevelsBtn.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels) == 15 && PlayerPrefs.GetString (StaticVariables.sv_LevelSelectionArray) == "111111111111111" && PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought) == "1111111111") {
			store_unlockAllCarsAndLevelsBtn.gameObject.SetActive (false);
			store_unlockAllLevelsBtn.gameObject.SetActive(false);
		}
		// Prefixing string.Empty turns each stored integer into display text.
		countText.text=string.Empty+PlayerPrefs.GetInt(StaticVariables.sv_videoCount);
		countText1.text=string.Empty+PlayerPrefs.GetInt(StaticVariables.sv_videoCount2);
		countText2.text=string.Empty+PlayerPrefs.GetInt(StaticVariables.sv_videoCount3);
		countText3.text=string.Empty+PlayerPrefs.GetInt(StaticVariables.sv_videoCount4);
		countText4.text=string.Empty+PlayerPrefs.GetInt(StaticVariables.sv_videoCount5);
		countText5.text=string.Empty+PlayerPrefs.GetInt(StaticVariables.sv_videoCount6);
		countText6.text=string.Empty+PlayerPrefs.GetInt(StaticVariables.sv_videoCount7);
		countText7.text=string.Empty+PlayerPrefs.GetInt(StaticVariables.sv_videoCount8);
		countText8.text=string.Empty+PlayerPrefs.GetInt(StaticVariables.sv_videoCount9);

        StaticVariables.mCurrentScene = e_SCENE_STATE.CarSelection;

        _stringVehicleBought = PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought);
        _moneyEarned = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned);

        UpdateMoneyText();
		// The panels slide in half a second after the screen starts.
		StartCoroutine (UiAllIn (0.5f));

		if (SoundManager.staticscript != null) {
			SoundManager.staticscript.CarSelectionPage ();
			SoundManager.staticscript.Ambience ();
		}

		MenuManager_New.lastLoadedPage = "carselection";
        
    }

    public void LoadStorePage()
    {
       
       Application.LoadLevel("Store");
       
    }

	/// <summary>
	/// Waits _delay seconds, sets each panel's slide to its configured position, then rechecks the
	/// unlock-all-cars button.
	/// </summary>
	public IEnumerator UiAllIn(float _delay){
		yield return new WaitForSeconds(_delay);
		script_Title.SetSlideValue (1, .15f,mv_titlePosi);

		script_back.SetSlideValue (1, .45f, mv_backPosi);
		script_watchVideo.SetSlideValue(1,.45f,watchVideoPos);
		script_UnlockCars.SetSlideValue(1,.45f,mv_UnlockCarsPosi);
		script_more.SetSlideValue (1, .6f, mv_morePosi);
		script_select.SetSlideValue (1, .6f, mv_selectPosi);
		script_carInfoPanel.SetSlideValue (1, .9f, mv_carInfoPanelPosi);
		ButtonUnlockAnim ();
	}

	/// <summary>
	/// _funcName must name a method on this object (SpeedBar, BrakeBar or HandleBar); iTween calls
	/// it each update with values from 0 to _value over 0.5 s after 0.12 s, so each bar refills
	/// from empty every call.
	/// </summary>
	public void BarInfo(string _funcName , float _value){
		iTween.ValueTo (this.gameObject, iTween.Hash ("from",0 , "to" ,_value , "time", 0.5f, "delay", .12f, "onupdatetarget", this.gameObject, "onupdate" ,_funcName, "easeType" ,iTween.EaseType.linear ));
	}
	/// <summary>
	/// These receivers are private and found by name through iTween's onupdate, so renaming them
	/// silently stops the bars.
	/// </summary>
	void SpeedBar(float _value){
		mImg_barSpeed.fillAmount = _value;
	}
	void HandleBar(float _value){
		mImg_barHandling.fillAmount = _value;
	}
	void BrakeBar(float _value){
		mImg_barBrake.fillAmount = _value;
	}

	/// <summary>
	/// The displayed cost counts up from the previous car's price to this car's price. For index 0
	/// it counts from 0.
	/// </summary>
	public void CarCost(int _index){
		// For an owned car CarUnlockCheck has already switched to the select panel and the cost
		// text keeps its previous value.
		if (CarUnlockCheck (_index)) {
			return;
		}
		iTween.ValueTo (this.gameObject , iTween.Hash ("from", _index == 0 ? 0 : mi_costOfCar[_index - 1] , "to", mi_costOfCar[_index] ,"time" ,0.5f, "delay", .12f, "onupdatetarget", this.gameObject, "onupdate", "CostShow", "easeType", iTween.EaseType.linear));
	}
	void CostShow(float _value){
		// Casting truncates the tweened float, so the counter shows whole numbers, e.g. 742.9
		// shows 742.
		mtext_carCost.text = ((int)_value).ToString ();
	}
	public bool CarUnlockCheck(int _index){
		
		// _index must be below the bought string's length or Substring throws; a '1' shows Select
		// and hides the cost panel and buy button, anything else does the reverse.
		if (_stringVehicleBought.Substring (_index, 1) == "1") {
			script_select.gameObject.SetActive (true);
			script_costPanel.gameObject.SetActive (false);
			mg_buyBtn.SetActive (false);
			return true;
		} else {
			script_select.gameObject.SetActive (false);
			script_costPanel.gameObject.SetActive (true);
			mg_buyBtn.SetActive (true);
			return false;
		}

	}

	public void BuyVehicle(int _index){
		// This array is changed only on a successful purchase, but the achievement scan below
		// reads it either way.
		char[] t_vehiclesBought = _stringVehicleBought.ToCharArray();
        Debug.Log("index ::" + _index);
		// Example: 1200 money and cost 1000 buys the car and leaves 200 saved; with videounlock
		// set the car is granted and money is untouched.
		if(mi_costOfCar[_index] <= _moneyEarned || VehicleVideoManager.videounlock){
			t_vehiclesBought[_index] = '1';
			string _newBoughtString = new string(t_vehiclesBought);
			PlayerPrefs.SetString (StaticVariables.sv_prefVehiclesBought , _newBoughtString);
            Debug.Log("count:::" + _index);

            if (VehicleVideoManager.videounlock)
            {
                Debug.Log("videolock Bool is:::" + VehicleVideoManager.videounlock);
            }
            else
            {
                // Subtracts from the saved value, then refreshes the cached field from it.
                PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned) - mi_costOfCar[_index]);
                _moneyEarned = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned);
            }

            // _index + 1 is the one-based car number; each branch retires that car's video button
            // and zeroes its counter, and cars 3 and 5 also hide the share buttons CameraHandler
            // shows for them.
            if(_index+1==2)
                {
                staticscript.watchVideoBtn1.SetActive(false);
				PlayerPrefs.SetInt (StaticVariables.sv_videoCount, 0);
            }
            if(_index+1==3)
            { staticscript.watchVideoBtn2.SetActive(false);
				PlayerPrefs.SetInt (StaticVariables.sv_videoCount2, 0);
                CameraHandler.staticscript.shareBtn1.SetActive(false);
            }
            if(_index+1==4)
            {staticscript.watchVideoBtn3.SetActive(false);
				PlayerPrefs.SetInt (StaticVariables.sv_videoCount3, 0);

            }
            if(_index+1==5)
                {staticscript.watchVideoBtn4.SetActive(false);
				PlayerPrefs.SetInt (StaticVariables.sv_videoCount4, 0);
                    CameraHandler.staticscript.shareBtn2.SetActive(false);
            }
            if(_index+1==6)
            {staticscript.watchVideoBtn5.SetActive(false);
				PlayerPrefs.SetInt (StaticVariables.sv_videoCount5, 0);

            }
            if(_index+1==7)
                {staticscript.watchVideoBtn6.SetActive(false);
				PlayerPrefs.SetInt (StaticVariables.sv_videoCount6, 0);

            }
            if(_index+1==8)
                {staticscript.watchVideoBtn7.SetActive(false);
				PlayerPrefs.SetInt (StaticVariables.sv_videoCount7, 0);

            }
            if(_index+1==9)
            { staticscript.watchVideoBtn8.SetActive(false);
				PlayerPrefs.SetInt (StaticVariables.sv_videoCount8, 0);

            }
            if(_index+1==10)
                {staticscript.watchVideoBtn9.SetActive(false);
				PlayerPrefs.SetInt (StaticVariables.sv_videoCount9, 0);

            }
            // Re-reading the saved string lets CarUnlockCheck see the new '1' and switch this car
            // to the select panel.
            _stringVehicleBought = PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought);
            CarUnlockCheck(_index);
            UpdateMoneyText();
        }
        else
        {
            Debug.Log("videolock Bool is:::" + VehicleVideoManager.videounlock);
            // Without enough money and no video unlock, the Store scene is loaded.
            Application.LoadLevel("Store");
        }

        bool t_allBought = true;

        // Any character other than '1' clears t_allBought. The last-car check sits inside the
        // loop, so with the last character '1' LastCarBought runs once per character, e.g. ten
        // times for ten cars.
        for (int i = 0; i < t_vehiclesBought.Length; i++)
        {
            if (t_vehiclesBought [i] != '1') {
                t_allBought = false;

            }
            if (t_vehiclesBought [t_vehiclesBought.Length - 1] == '1') {

                AchievementHandler.staticscript.LastCarBought ();

            }

        }
        if (t_allBought) {
            AchievementHandler.staticscript.AllCarsBought ();
        }

     
    }

	// Update is called once per frame
	void Update () {
			// Escape is also what Unity reports for the Android back button, so it opens the exit
			// prompt.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
			WebViewExit._instance.ShowExit();
			}
	}

	public void UpdateMoneyText(){

		// Reads the saved value rather than _moneyEarned, so it shows whatever PlayerPrefs holds.
		mtext_playerMoney.text = PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned).ToString ();
	}

	public void StoreIn(){
		// The overlay fades 0 to 1 and becomes a raycast target, catching clicks meant for
		// controls beneath it while the store is open.
		Fade (0f,1f);
		script_store.SetSlideValue (1, 0, mv_store);
		iTween.ScaleTo(mImg_closeStore.gameObject , iTween.Hash("Scale" , Vector3.one , "Time" , 1 , "delay" , .75f , "easetype" , iTween.EaseType.easeOutElastic));
		mImg_storeAlpha.raycastTarget = true;
		script_storeItems.SetSlideValue(1 , 0.5f , mv_storeItems);
	}
	public void StoreOut(){
		// Fades from 0.75 rather than 1, then slides the store off to (0, 1000) and the items to a
		// fixed position.
		Fade (0.75f,0f);
		script_store.SetSlideValue (1, 0, new Vector2(0 , 1000f));
		iTween.ScaleTo(mImg_closeStore.gameObject , iTween.Hash("Scale" , Vector3.zero , "Time" , 1 , "delay" , 0f , "easetype" , iTween.EaseType.easeOutElastic));
		mImg_storeAlpha.raycastTarget = false;
		script_storeItems.SetSlideValue (1, 0, new Vector2(-764.2632f , 19f));
	}
	private void Fade(float _fromvalue , float _toValue){
		// Drives FadeValue by name over 0.35 s after a 0.12 s delay; only the overlay's alpha
		// changes.
		iTween.ValueTo(this.gameObject , iTween.Hash("from" , _fromvalue , "to" , _toValue , "time" , 0.35f , "delay", .12f , "onupdatetarget", this.gameObject , "onupdate" , "FadeValue" , "easeType" , iTween.EaseType.linear));
	}
	private void FadeValue(float _value){
		mImg_storeAlpha.color = new Color (mImg_storeAlpha.color.r , mImg_storeAlpha.color.g , mImg_storeAlpha.color.b , _value);
	}


	public void ButtonUnlockAnim(){
		
		script_unlockAnim.UnlockCarBtn ();

		
	}
	/// <summary>
	/// Also called from Start, so CameraHandler must already be enabled or its share buttons cannot
	/// be reached.
	/// </summary>
	public void PurchaseSuccess_Cars()
	{
       Debug.Log("unlock all cars suc");
        script_watchVideo.gameObject.SetActive(false);
		script_UnlockCars.gameObject.SetActive (false);
		watchVideoBtn1.SetActive(false);
		watchVideoBtn2.SetActive(false);
		watchVideoBtn3.SetActive(false);
		watchVideoBtn4.SetActive(false);
		watchVideoBtn5.SetActive(false);
		watchVideoBtn6.SetActive(false);
		watchVideoBtn7.SetActive(false);
		watchVideoBtn8.SetActive(false);
		watchVideoBtn9.SetActive(false);
		store_unlockAllCarsBtn.SetActive(false);
		CameraHandler.staticscript.shareBtn1.SetActive(false);
		CameraHandler.staticscript.shareBtn2.SetActive(false);
    }

}
