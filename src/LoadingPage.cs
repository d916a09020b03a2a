/*
 * Shows a progress bar and a percentage while loading the scene named in
 * StaticVariables.sv_sLoadScene; the asynchronous load begins after a 2 s wait.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingPage : MonoBehaviour
{
    public Image _progressBar;
    public Text _LoadingText;
    AsyncOperation _AsyncProcess;
    public GameObject car;
    public Image[] _FootArray;
    public Sprite _enabledSpr;
    public float loadingTime;


    void Awake()
    {
    }
    void Start()
    {
        GameObject temp = new GameObject();
        iTween.MoveTo(temp, iTween.Hash("x", 10, "time", 1f));
        if (_progressBar)
        {
            _progressBar.fillAmount = 0;
        }
        StartCoroutine(ChangeSceneWithDelay(2));
    }

    IEnumerator ChangeSceneWithDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        // The scene name must already be set when this scene opens, as ThemeLoad does before
        // loading it.
        _AsyncProcess = SceneManager.LoadSceneAsync(StaticVariables.sv_sLoadScene);
        _AsyncProcess.allowSceneActivation = true;
    }
    void Update()
    {
        if (_AsyncProcess != null && _progressBar.fillAmount <= 1)
        {
            // Dividing by 0.9 maps a progress of 0.45 to a half-filled bar and 50%, and a progress
            // of 0.9 to a full bar and 100%.
            _progressBar.fillAmount = _AsyncProcess.progress / 0.9f;
            _LoadingText.text = (string.Empty + (Mathf.FloorToInt((_AsyncProcess.progress / 0.9f) * 100))) + "%";

        }
    }
}
