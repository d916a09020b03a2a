/*
 * Runs the level-fail screen. It fades its own Image, slides a panel and three buttons in, then
 * fades and scales mg_fail in. SlideInPanel starts this chain and schedules PopFbBtn, and the
 * completion of PopFbBtn's tween calls StateChange to set the LevelFail menu state. Button
 * handlers show a rewarded video and, after a finished view, either add 500 coins or tell
 * GameManager.staticscript to continue.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelFailTween : MonoBehaviour {

	/// <summary>
	/// Set by the first instance to be enabled and cleared in OnDisable, so other scripts can reach
	/// the fail screen through it only while it is enabled.
	/// </summary>
	public static LevelFailTween staticscript;

	[Header("Fail GameObjects")]
	public GameObject mg_fail;

	[Header("Slide UI")]
	public SlideUI script_Panel;
	public SlideUI script_more;
	public SlideUI script_home;
	public SlideUI script_retry;

	[Header("Slide Position")]
	public Vector2 mv_Panel;
	public Vector2 mv_more;
	public Vector2 mv_home;
	public Vector2 mv_retry;

	private Image mImg_alpha;

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			WebViewExit._instance.ShowExit();
		}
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
		if (Advertisement.IsReady ("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = result => {

				Debug.Log("UnityAdsss="+ result.ToString());
				// Only a "Finished" result grants the 500 coins; a skipped or failed view gives
				// nothing.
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
	void Start () {
		mImg_alpha = gameObject.GetComponent<Image>();
	}

	void Awake () {
		// A duration of 0 hides mg_fail at once, so the fade to 1 in PopFbBtn reveals it.
		mg_fail.GetComponent<Image>().CrossFadeAlpha(0, 0, false);
	}

	//Series of animation on pop events
	public void PopFbBtn() {

		mg_fail.GetComponent<Image>().CrossFadeAlpha(1, 0.1f, false);

		// With a 0.15 s delay and 0.1 s time, StateChange runs about 0.25 s after this call, so
		// the state becomes LevelFail roughly _delay + 1.1 s after SlideInPanel starts.
		iTween.ScaleTo(mg_fail, iTween.Hash("Scale", Vector3.one, "time", 0.1, "delay", 0.15f, "Easetype", iTween.EaseType.easeOutElastic, "OnComplete", "StateChange", "OnCompleteTarget", gameObject));


	}

	void StateChange() {
		StaticVariables.enum_MenuState = e_MenuState.LevelFail;
	}

	public System.Collections.IEnumerator SlideInPanel(float _delay) {

		//Setting sliders to default
		script_Panel.SetSlideValue(1, 0.15f, mv_Panel);

		//Wait
		yield return new WaitForSeconds(_delay);

		//Slide button
		script_home.SetSlideValue(1, 0.15f, mv_home);
		script_more.SetSlideValue(1, 0.3f, mv_more);
		script_retry.SetSlideValue(1, 0.45f, mv_retry);

		// Scheduled after the wait, so PopFbBtn fires _delay + 0.85 s after the coroutine starts;
		// a _delay of 0.5 gives 1.35 s.
		Invoke("PopFbBtn",0.85f);
	}

	//Screen Fade functions
	public void Fade(float _fromvalue, float _toValue) {
		// After 0.12 s, FadeValue receives values that move linearly from _fromvalue to _toValue
		// over 0.35 s; Fade(0, 1) sets alpha 0.5 halfway through.
		iTween.ValueTo (gameObject, iTween.Hash ("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));

	}

	void FadeValue(float _value)
	{
		// Keeps the Image's color channels and replaces only its alpha.
		mImg_alpha.color = new Color (mImg_alpha.color.r, mImg_alpha.color.g, mImg_alpha.color.b, _value);
	}

	#region FAIL AD
	public void ContinueButtonClicked()
	{
		
		if (Advertisement.IsReady ("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = result => {

				Debug.Log("UnityAdsss="+ result.ToString());
				if(result.ToString()=="Finished"){
					// Set before RewardVideoAndGo so the flag is already true when that call runs.
					GameManager.staticscript.checkLevelFailVideo = true;
					GameManager.staticscript.RewardVideoAndGo();
				}
			}};
			Advertisement.Show ("rewardedVideo",options);
		}
		else if(gameConfigs.mee){
			gameConfigs.mee.jarToast ("Video is getting ready, please wait");
		}
		
		Debug.Log("continue button clicked");
		
		
	}
	public void CloseButtonClicked()
	{
		Debug.Log("close button clicked");

		GameManager.staticscript.LevelFail ();
		
	}
	void ShowLFAd()
	{

	}
	public void WatchVideoFree()
	{
		GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[8]);
	}
	
	public void ContinueAfterPurchaseClick()
	{
		GameManager.staticscript.RewardVideoAndGo();
		Debug.Log("Continue ");
	}
	#endregion
}
