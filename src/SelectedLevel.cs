/*
 * Drives one level-select button: it reads the level number from the object's name, checks that
 * level's character in the saved unlock string, then either enables the collider and raises the
 * saved highest level, or greys the button out. Awake caches the first child before Start runs the
 * check.
 */
using System;
using UnityEngine;

public class SelectedLevel : MonoBehaviour
{
	private int CurrentLevel;

	private bool isClicked;

	private Transform selectBtn;

	private string LevelsUnlocked;

	public GameObject VideoButton;

	private RaycastHit hit;

	private void OnMouseDown()
	{
		isClicked = true;
		if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) >= CurrentLevel && isClicked)
		{
			StaticVariables.sv_iInitialLevel = CurrentLevel;
			LevelSelectionManager.staticscript.ThemeLoad();
		}
	}

	public void ValidationOfUnlock()
	{
		string[] nameParts = gameObject.name.Split('_');
		// For a name like "Level_7", CurrentLevel is 7.
		CurrentLevel = int.Parse(nameParts[1]);
		iTween.ScaleFrom(gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutBack));
		LevelsUnlocked = PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray);
		print(" temp " + PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray));
		// Level 7 reads index 6, so the saved string must be at least as long as the highest level
		// number.
		char c = LevelsUnlocked[CurrentLevel - 1];
		print("temporary " + c);
		if (c == '1')
		{
			VideoButton.SetActive(false);
			gameObject.GetComponent<BoxCollider>().enabled = true;
			// Only ever raises the stored highest level, never lowers it.
			if (CurrentLevel >= PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels))
			{
				PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, CurrentLevel);
			}
		}
		else
		{
			gameObject.GetComponent<BoxCollider>().enabled = false;
			selectBtn.gameObject.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
			selectBtn.GetChild(0).GetComponent<TextMesh>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
		}
	}

	private void OnMouseExit()
	{
	}

	private void Awake()
	{
		selectBtn = gameObject.transform.GetChild(0);
	}

	private void Start()
	{
		ValidationOfUnlock();
	}

	public void UnLockThisLevel()
	{
		// Only the highest-level value changes, so a '0' entry in the unlock string still stays
		// locked.
		PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, CurrentLevel);
		ValidationOfUnlock();
	}

	public int CurrentLevelIs()
	{
		return CurrentLevel;
	}
}
