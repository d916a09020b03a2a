/*
 * Shows or hides the settings page and sets the shared menu state to Settings or Menu to match.
 * The first enabled instance is kept in _instance, and disabling any instance clears it.
 */
using UnityEngine;

/// <summary>
/// Opens and closes the settings page.
/// </summary>
public class SettingsButtonHandler : MonoBehaviour
{
	public static SettingsButtonHandler _instance;

	public GameObject mg_settingsPage;

	void OnEnable ()
	{
		if (_instance == null) 
		{
			_instance = this;
		}
	}

	void OnDisable ()
	{
		if (_instance != null) 
		{
			_instance = null;
		}
	}

	public void SettingsPanelIn ()
	{
		mg_settingsPage.SetActive (true);
		StaticVariables.enum_MenuState = e_MenuState.Settings;
	}

	public void SettingsPanelOut ()
	{
		mg_settingsPage.SetActive (false);
		StaticVariables.enum_MenuState = e_MenuState.Menu;
	}
}
