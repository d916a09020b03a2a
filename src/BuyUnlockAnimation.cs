/*
 * Hides the unlock-all purchase buttons once saved progress shows everything is owned, and removes
 * its scale tween when disabled. UnlockCarBtn and UnlockLevelBtn act only when this object carries
 * the matching button name, so one script can sit on either button.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class BuyUnlockAnimation : MonoBehaviour {

	void OnEnable () {
		
	}

    void OnDisable()
    {
        StopTweenBtn();
    }

	void Start () {
	
	}

    void PlayBtnAnimation()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("Scale", new Vector3(1.1f, 1.1f, 1.1f) , "time", 1f, "easetype", iTween.EaseType.easeInOutBack , "LoopType",iTween.LoopType.pingPong));
    }

    public void UnlockCarBtn()
    {
        if (gameObject.name == "Btn_UnlockAllCars")
        {
			// Anything other than exactly ten '1' characters keeps the button visible.
			if (PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought) != "1111111111") {
				return;
			}
			if (PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought) == "1111111111") {
				gameObject.SetActive(false);
			}
        }
    }

	public void UnlockLevelBtn(){
		if (gameObject.name == "Btn_UnlockAllLevels") {
			// The threshold is inclusive: a stored level value of 24 or more hides the button, 23
			// keeps it.
			if (PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels) < 24) {
				return;
			}
			if (PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels) >= 24) {
				gameObject.SetActive (false);
			}
		}

	}


    public void StopTweenBtn()
    {
        // Destroys only the first iTween component on this object.
        if (GetComponent<iTween>())
        {
            Destroy(GetComponent<iTween>());
        }
    }
    IEnumerator DelayInTween(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        iTween.ScaleTo(this.gameObject, iTween.Hash("Scale", new Vector3(0.9f , 0.9f, 0.9f), "time", 1, "easetype", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
    }
}
