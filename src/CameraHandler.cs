/*
 * Runs the car-selection carousel: one entry of mt_vehicleArray is shown at a time, tracked by the
 * one-based mi_carIndex. NextCar and PrevCar hide the button group, set the menu state to None so
 * ButtonClickAnimation ignores presses, swap which vehicle is active, and Invoke
 * ActivateChangeGroup after 0.3 s. ActivateChangeGroup shows the buttons again, restores the
 * CarSelection state and asks CarSelectionUIHandler for the price and stat bars of index
 * mi_carIndex - 1. CarBaseAnimGoDown lowers the base, chains CarBaseAnimGoUp when the drop
 * completes, and triggers the swap chosen by the two click flags.
 */
using UnityEngine.UI;
using UnityEngine;

public class CameraHandler : MonoBehaviour {

	/// <summary>
	/// Assigned in OnEnable only when empty and cleared in OnDisable; CarSelectionUIHandler and
	/// CarDisplayHandler reach the carousel through it.
	/// </summary>
	public static CameraHandler staticscript;

	[Header("The transform of Vehicles")]
	public Transform[] mt_vehicleArray;

	[Header("The Positions of Camera as per Vehicles")]
	public Vector3 [] mv_camPosiArray;
	public GameObject mg_btnChangeGroup;

	/// <summary>
	/// One-based: 1 means element 0 is shown, so calls into CarSelectionUIHandler pass mi_carIndex
	/// - 1.
	/// </summary>
	private int mi_carIndex;

	public GameObject carBase;
    public GameObject carBaseMoveToPos;
	private Transform carBaseParent;
	public bool isNextCarClick;
	public bool isPreviousCarClick;

	private float changeButtonTime = 0.3f;

	Quaternion carsInitRotation;

    GameObject nextBtn;
    GameObject previousBtn;

    

    public GameObject shareBtn1;
    public GameObject shareBtn2;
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
	void Start () {

		mi_carIndex = 1;
		// The first car's price and stat bars appear one second after Start.
		Invoke ("ActivateChangeGroup" , 1f);

        for (int i = 1; i < mt_vehicleArray.Length; i++)
        {
            mt_vehicleArray [i].gameObject.SetActive (false);
        }

        // Child order of mg_btnChangeGroup matters: child 0 is taken as the next button and child
        // 1 as the previous button.
        nextBtn = mg_btnChangeGroup.gameObject.transform.GetChild(0).gameObject;
         previousBtn = mg_btnChangeGroup.gameObject.transform.GetChild(1).gameObject;
        previousBtn.SetActive(false);


        carBaseParent = carBase.gameObject.transform.parent;
        Debug.Log("name:" + carBaseParent.name);
	}

	public void CarBaseAnimGoDown(){
		
		// The base drops to y -15 in 0.3 s and OnComplete raises it back over another 0.3 s; the
		// swap Invoked at 0.5 s therefore lands while the base is rising. With neither flag set
		// only the base moves.
		iTween.MoveTo(carBaseParent.gameObject , iTween.Hash("y" , -15 , "time" , 0.3f , "easetype" , iTween.EaseType.linear ,
		"OnComplete" , "CarBaseAnimGoUp" , "OnCompleteTarget" ,this.gameObject));

		if (isNextCarClick) {
			Invoke ("NextCar" , 0.5f);
		}
		else if(isPreviousCarClick){
			Invoke ("PrevCar" , 0.5f);
		}
	}

	public void CarBaseAnimGoUp(){
		

		iTween.MoveTo (carBaseParent.gameObject, iTween.Hash("y" , 0 , "time" , 0.3f , "easetype" , iTween.EaseType.linear));
	}

	void ResetPositionOfCarAndBase(){
		// Element 0 is reset only while the first car is selected; the check repeats on each pass
		// with the same effect.
		carBase.transform.localRotation = Quaternion.Euler (0f, -80f, 0f);

		for (int i = 1; i < mt_vehicleArray.Length; i++) {
			mt_vehicleArray [i].localRotation = Quaternion.Euler (0f, -180f, 0f);
			if (mi_carIndex == 1) {
                mt_vehicleArray[mi_carIndex - 1].localRotation = Quaternion.Euler(0f, -180, 0f);
			}
		}
	}
	public void NextCar(){
        StaticVariables.enum_MenuState = e_MenuState.None;
        mg_btnChangeGroup.SetActive(false);
		// When the index already equals the array length it wraps to 1 without changing which
		// vehicle is active.
		if (mi_carIndex < mt_vehicleArray.Length ) {
			mi_carIndex++;
            previousBtn.SetActive(true);
            Invoke("ActivateChangeGroup", changeButtonTime);
            // Each pass shows element i and hides i - 1, so only element mi_carIndex - 1 ends
            // visible; e.g. moving to index 3 enables 1, disables 0, then enables 2, disables 1.
            for (int i = 1; i < mi_carIndex; i++)
            {
                    
					mt_vehicleArray[i].gameObject.SetActive(true); 
					mt_vehicleArray[i - 1].gameObject.SetActive(false);
					ResetPositionOfCarAndBase();


            }
            if (mi_carIndex >= mt_vehicleArray.Length)
            {
                nextBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            mi_carIndex = 1;
        }
        CheckShareButtons();
    }

	public void PrevCar(){
        StaticVariables.enum_MenuState = e_MenuState.None;

        mg_btnChangeGroup.SetActive(false);
		mi_carIndex --;
        nextBtn.SetActive (true);
		Invoke ("ActivateChangeGroup" , changeButtonTime);
		// Each pass repeats the same pair, so the net effect is element mi_carIndex - 1 on and
		// mi_carIndex off; from 3 to 2 that enables 1 and hides 2. There is no lower-bound check,
		// so going below 1 depends on previousBtn being hidden at index 1.
		for (int i = 1; i <= mi_carIndex; i++) {

			mt_vehicleArray [mi_carIndex - 1].gameObject.SetActive (true);
			mt_vehicleArray [mi_carIndex].gameObject.SetActive (false);
			ResetPositionOfCarAndBase ();
		}
		if (mi_carIndex <= 1) {
			previousBtn.SetActive (false);
		} 
        else {
        
        }
        // Updates the select/buy panels right away, before the delayed ActivateChangeGroup call
        // reaches CarCost.
        CarSelectionUIHandler.staticscript.CarUnlockCheck(mi_carIndex - 1);
        CheckShareButtons();
	}

	public void ActivateChangeGroup(){
		mg_btnChangeGroup.SetActive (true);
        StaticVariables.enum_MenuState = e_MenuState.CarSelection;
        CarSelectionUIHandler.staticscript.CarCost(mi_carIndex - 1);

		// Car 1 gets fixed fills; later cars scale linearly, e.g. index 4 gives speed 0.1*3.25 =
		// 0.325, brake 0.125*3.35 = 0.41875, handling 0.15*3.45 = 0.5175.
		if (mi_carIndex == 1) {
			CarSelectionUIHandler.staticscript.BarInfo ("SpeedBar", 0.1f);
			CarSelectionUIHandler.staticscript.BarInfo ("BrakeBar", 0.125f);
			CarSelectionUIHandler.staticscript.BarInfo ("HandleBar", 0.25f);

		} else {
			CarSelectionUIHandler.staticscript.BarInfo ("SpeedBar", 0.1f* (mi_carIndex - 0.75f));
			CarSelectionUIHandler.staticscript.BarInfo ("BrakeBar", 0.125f*(mi_carIndex - 0.65f));
			CarSelectionUIHandler.staticscript.BarInfo ("HandleBar", 0.15f*(mi_carIndex - 0.55f));

		}
	}
	/// <summary>
	/// Returns the one-based index, not the array position.
	/// </summary>
	public int CarSelected(){
        
		return mi_carIndex ;
	}

    void CheckShareButtons()
    {
        // Share buttons appear only on cars 3 and 5, and only when their saved flag is the exact
        // string "false"; any other stored value hides them.
        if (mi_carIndex == 3 && PlayerPrefs.GetString (StaticVariables.sv_shareBtn1) == "false") {
            shareBtn1.SetActive(true);

        } else {
            shareBtn1.SetActive(false);
        }
        if (mi_carIndex == 5 && PlayerPrefs.GetString (StaticVariables.sv_shareBtn2) == "false") {
            shareBtn2.SetActive(true);
        }
        else
        {
            shareBtn2.SetActive(false);
        }
    }
}
