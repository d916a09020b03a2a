/*
 * Shows the stored money in the cash text when the object starts and whenever UpdateCashText is
 * called, and shows or hides the pause page. A missing money key reads as 0. The first enabled
 * instance is kept in staticscript.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game screen's cash text and pause page.
/// </summary>
public class UIHandler : MonoBehaviour
{
	public static UIHandler staticscript;

	public Text mtext_cash;
	public GameObject mg_pausePage;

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

	void Start ()
	{
		UpdateCashText ();
	}

	public void UpdateCashText ()
	{
		mtext_cash.text = PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned).ToString ();
	}

	public void PauseUI ()
	{
		mg_pausePage.SetActive (true);
	}

	public void ResumeUI ()
	{
		mg_pausePage.SetActive (false);
	}
}
