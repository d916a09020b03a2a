/*
 * Maps UI button names to actions across the menu, car-selection, level-selection and gameplay
 * screens. Most scene changes first set StaticVariables.sv_sLoadScene to the target and then load
 * "LoadScene". Play and CarSelect load their scene directly instead. Names are matched exactly and
 * case-sensitively, and a name with no case does nothing. Every branch works through static
 * singletons such as MenuManager_New.staticscript, so those must exist in the current scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class UIInputHandler : MonoBehaviour 
{
	
	[HideInInspector]
	public SelectedLevel selectedLevelRefs;
	private static Dictionary <string, int> ct;

	void Start ()
	{

	}
	
	public void InputRecieved (string _inputName)
	{
		switch (_inputName)
		{
		
		
			case "Video200":
				Debug.LogError("Show reward Video");		
				break;
	        case "Settings":
				// PlusButtonsAPIExample.mee is touched only when gameConfigs.mee is set. Settings
				// hides those buttons and SettingsClose shows them again.
				if(gameConfigs.mee)
				{
				PlusButtonsAPIExample.mee.HideButtons ();
				}
				Debug.Log("setitngs clicked") ;
				SettingsButtonHandler._instance.SettingsPanelIn();
				break;
			case "SettingsClose":
				if(gameConfigs.mee)
				{
				PlusButtonsAPIExample.mee.ShoweButtons ();
				}
				SettingsButtonHandler._instance.SettingsPanelOut();
				break;
			case "Store":
				Debug.Log("store ");
				// Only acts in the Menu state. StoreIn runs as a coroutine owned by this
				// component, so it stops if this object is disabled or destroyed.
				if(StaticVariables.enum_MenuState == e_MenuState.Menu)
				{
					StartCoroutine(MenuManager_New.staticscript.StoreIn(0.15f));	
					Debug.Log("store ");
				}
				break;
			case "MenuHome":
				{
					// Closes whichever of settings or store is open. In any other menu state this
					// does nothing.
					if(StaticVariables.enum_MenuState == e_MenuState.Settings)
			        {
					    MenuManager_New.staticscript.SettingsOut();
				    }
				    else if(StaticVariables.enum_MenuState == e_MenuState.Store)
				    {
					   MenuManager_New.staticscript.StoreOut();
				    }	
					
				    break;
				}
				
			case "Play":
				if(gameConfigs.mee)
				{
				PlusButtonsAPIExample.mee.HideButtons ();
				}
				Application.LoadLevel("CarSelection");
				break;
	      
			case "RateUs":
				Debug.Log("rate here");
				break;

			case "About":
				// b_about decides the direction, so the same button both opens and closes the
				// about info.
				if(!MenuManager_New.staticscript.b_about)
				{
					MenuManager_New.staticscript.AboutInfoIn();	
				}
				else
				{
					MenuManager_New.staticscript.AboutInfoOut();		
				}
				
				break;
			case "PromoBtn":
				Debug.Log("promo");
				Debug.Log("promo");
				break;
			
			case "LevelSelect":
				// currentValue is turned into a level number by adding 1. With a stored level
				// count of 3, currentValue 2 loads level 3, while currentValue 3 (level 4) is
				// ignored.
				if(PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) >= (SwipeControl.mee.currentValue + 1))
				{
				StaticVariables.sv_iInitialLevel = SwipeControl.mee.currentValue + 1;
				
				LevelSelectionManager.staticscript.ThemeLoad();
				}
				
				
				break;
			
			case "LevelBack":
				StaticVariables.sv_sLoadScene = "CarSelection";
				SceneManager.LoadScene("LoadScene");
				break;
			case "NextCar":
				// Next and Prev each set one direction flag and clear the other, so both are never
				// true when CarBaseAnimGoDown starts.
				SoundManager.staticscript.NextCarClick();
				CameraHandler.staticscript.isNextCarClick = true;
		
				CameraHandler.staticscript.isPreviousCarClick = false;
				CameraHandler.staticscript.CarBaseAnimGoDown();
				
			break;
			
			case "PrevCar":
				SoundManager.staticscript.NextCarClick();
				CameraHandler.staticscript.isPreviousCarClick = true;
				CameraHandler.staticscript.isNextCarClick = false;
				CameraHandler.staticscript.CarBaseAnimGoDown();
				
				
			break;
			
			case "CarBack":
				StaticVariables.sv_sLoadScene = "MenuScene";
				SceneManager.LoadScene("LoadScene");
				
			break;
			
			case "CarSelect":
				// CarSelect stores CarSelected as is, while BuyCar passes CarSelected minus one. A
				// result of 3 is saved as 3 here but reaches BuyVehicle as 2.
				StaticVariables.sv_iselectedCar = CameraHandler.staticscript.CarSelected();
				Application.LoadLevel("LevelSelection");
				break;

		    case "BuyCar":
				CarSelectionUIHandler.staticscript.BuyVehicle(CameraHandler.staticscript.CarSelected()-1);
				break;
			
			case "CarStore":
				CarSelectionUIHandler.staticscript.StoreIn();
				break;
			
			case "CloseStore":
				CarSelectionUIHandler.staticscript.StoreOut();
				break;
			
			case "LevelStore":
				Debug.Log("store levelselection");
				LevelSelectionManager.staticscript.StoreIn();
				break;
			
			case "CloseStoreLevel":
				LevelSelectionManager.staticscript.StoreOut();
				break;
			
			case "Retry":
				
				// Only theme numbers 1 and 2 are handled. Any other value leaves the scene
				// unchanged.
				if(StaticVariables.sv_iThemeNumber == 1)
				{
					StaticVariables.sv_sLoadScene = "Game_Theme_1";
					SceneManager.LoadScene("LoadScene");

				}
				else if(StaticVariables.sv_iThemeNumber == 2)
				{
					StaticVariables.sv_sLoadScene = "Game_Theme_2";
					SceneManager.LoadScene("LoadScene");

				}

				break;
			
			case "Home":

				StaticVariables.sv_sLoadScene = "MenuScene";
				SceneManager.LoadScene("LoadScene");

				break;
			
			case "Resume":
				
				// Resume and Pause mirror each other: the car is started or stopped before the
				// matching UI is shown.
				PlayerManager.staticscript.StartCar();
				UIHandler.staticscript.ResumeUI();
				 
				break;
			
			case "Pause":
			{
				print("pause");
				PlayerManager.staticscript.StopCar();
				UIHandler.staticscript.PauseUI();
				break;
			}
				
			
			
			case "Next":

			{
				// LevelSelection is requested first. For levels 25 and 26, the target is then
				// changed to MenuScene and LoadScene is requested a second time.
				StaticVariables.sv_sLoadScene = "LevelSelection";
				SceneManager.LoadScene("LoadScene");
				Debug.LogError("level is ::" + StaticVariables.sv_ilevelSelected);
				if(StaticVariables.sv_ilevelSelected == 25 || StaticVariables.sv_ilevelSelected == 26)
				{
					Debug.Log("scene menu");
					StaticVariables.sv_sLoadScene = "MenuScene";
					SceneManager.LoadScene("LoadScene");
				}
				break;
			}
				

			
			case "Upgrade":
				StaticVariables.sv_sLoadScene = "CarSelection";
				SceneManager.LoadScene("LoadScene");
				break;
			
			// These names are recognised but take no action, so the switch exits without side
			// effects.
			case "MoreGames":

				break;

			case "NoAds":

				break;
			
			case "UnlockAllLevels":
				break;
			
			case "UnlockAllCars":

				break;

			case "unlockalllevelscars":

			break;
			case "Restore":

				break;
			

		 
	}

}    
}
