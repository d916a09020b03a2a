/*
 * Runs the level-win screen. It slides a panel and three buttons in, scales in the bronze, silver
 * and gold badges up to the count earned, and then scales in mg_fbLike and mg_fbShare.
 * SlideInPanel schedules PopFbBtn, and the completion of the mg_fbShare tween sets the LevelWin
 * menu state. Enabling the screen records "levelcomplete" as MenuManager_New.lastLoadedPage. A
 * rewarded video watched to the end adds 500 coins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelWinTween : MonoBehaviour
{
    public void LoadStorePage()
    {
        Application.LoadLevel("Store");
    }
    /// <summary>
    /// Set by the first instance to be enabled and cleared in OnDisable.
    /// </summary>
    public static LevelWinTween staticscript;

    [Header("Badge GameObject")]
    public GameObject mg_bronze;
    public GameObject mg_silver;
    public GameObject mg_gold;

    [Header("Fb buttons")]
    public GameObject mg_fbLike;
    public GameObject mg_fbShare;

    [Header("Slide UI")]
    public SlideUI script_Panel;
    public SlideUI script_next;
    public SlideUI script_home;
    public SlideUI script_retry;

    [Header("Slide Position")]
    public Vector2 mv_Panel;
    public Vector2 mv_next;
    public Vector2 mv_home;
    public Vector2 mv_retry;

    private Image mImg_alpha;

    void OnEnable()
    {
        // Set on every enable, before the singleton check, so it updates even when another
        // instance already holds staticscript.
        MenuManager_New.lastLoadedPage = "levelcomplete";
        if (staticscript == null)
        {
            staticscript = this;
        }
    }
    void OnDisable()
    {
        if (staticscript != null)
        {
            staticscript = null;
        }
    }

    void Start()
    {
        mImg_alpha = gameObject.GetComponent<Image>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            WebViewExit._instance.ShowExit();
        }
    }

    public void WatchVideoForReward()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {

            var options = new ShowOptions
            {
                resultCallback = result =>
                {

                    Debug.Log("UnityAdsss=" + result.ToString());
                    // Any result other than "Finished" grants nothing.
                    if (result.ToString() == "Finished")
                    {
                        MenuManager_New.AddCoins(500);
                        gameConfigs.mee.jarToast("500 cash added successfully...");
                    }
                }
            };
            Advertisement.Show("rewardedVideo", options);
        }
        else if (gameConfigs.mee)
        {
            gameConfigs.mee.jarToast("Video is getting ready, please wait");
        }
    }




    //Series of animation on pop events
    public IEnumerator Badge(int _badgeGive, float _delay)
    {

        //Wait
        yield return new WaitForSeconds(_delay);

        // Each higher count adds one badge 0.15 s after the previous one: a count of 3 scales
        // bronze at 0.15 s, silver at 0.3 s and gold at 0.45 s after the wait. Values outside 1 to
        // 3 show no badge.
        if (_badgeGive == 1)
        {
            iTween.ScaleTo(mg_bronze, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", 0.15f, "Easetype", iTween.EaseType.easeOutElastic));
        }
        else if (_badgeGive == 2)
        {
            iTween.ScaleTo(mg_bronze, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", 0.15f, "Easetype", iTween.EaseType.easeOutElastic));
            iTween.ScaleTo(mg_silver, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", 0.3f, "Easetype", iTween.EaseType.easeOutElastic));
        }
        else if (_badgeGive == 3)
        {
            iTween.ScaleTo(mg_bronze, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", 0.15f, "Easetype", iTween.EaseType.easeOutElastic));
            iTween.ScaleTo(mg_silver, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", 0.3f, "Easetype", iTween.EaseType.easeOutElastic));
            iTween.ScaleTo(mg_gold, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", 0.45f, "Easetype", iTween.EaseType.easeOutElastic));
        }

    }

    public void PopFbBtn()
    {

        iTween.ScaleTo(mg_fbLike, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", 0.15f, "Easetype", iTween.EaseType.easeOutQuint));
        // Only this tween has a completion callback, so StateChange fires once, about 1.15 s after
        // PopFbBtn starts.
        iTween.ScaleTo(mg_fbShare, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", 0.15f, "Easetype", iTween.EaseType.easeOutQuint, "OnComplete", "StateChange", "OnCompleteTarget", gameObject));
    }

    void StateChange()
    {
        StaticVariables.enum_MenuState = e_MenuState.LevelWin;
    }


    public IEnumerator SlideInPanel(float _delay)
    {

        //Setting sliders to default
        script_Panel.SetSlideValue(1, 0.01f, mv_Panel);

        //Wait
        yield return new WaitForSeconds(_delay);

        //Slide button
        script_home.SetSlideValue(1, 1, mv_home);
        script_next.SetSlideValue(1, 0.3f, mv_next);
        script_retry.SetSlideValue(1, 0.45f, mv_retry);

        // Scheduled after the wait, so PopFbBtn runs _delay + 0.25 s after SlideInPanel starts,
        // and LevelWin is set about 1.15 s after that.
        Invoke("PopFbBtn", 0.25f);
    }

    //Screen Fade functions
    public void Fade(float _fromvalue, float _toValue)
    {
        // After 0.12 s, FadeValue receives values that move linearly from _fromvalue to _toValue
        // over 0.35 s; Fade(0, 0.8) gives alpha 0.4 halfway through.
        iTween.ValueTo(gameObject, iTween.Hash("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));

    }

    void FadeValue(float _value)
    {
        // Needs mImg_alpha, which Start assigns; only the alpha changes and the Image's color
        // channels are kept.
        mImg_alpha.color = new Color(mImg_alpha.color.r, mImg_alpha.color.g, mImg_alpha.color.b, _value);
    }

}
