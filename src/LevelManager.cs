/*
 * Turns on the level object at index sv_ilevelSelected - 1 when enabled, then passes that object
 * to GameManager in Start; level 1 is element 0, so the value must lie between 1 and the array
 * length.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public static LevelManager staticscript;

	public GameObject[] mg_levelDataArray;

	public int mi_levelSelected = 0;

	public bool mb_istestLevel;


	void OnEnable() {
		if (staticscript == null) {
			staticscript = this;
		}
		ActivateLevel ();
	
	}

	void OnDisable() {
		if(staticscript != null) {
			staticscript = null;
		}
	}

	void ActivateLevel() {
		mg_levelDataArray [StaticVariables.sv_ilevelSelected - 1].SetActive (true);
	}

	void Start () {

		SendLevelData ();
	}

	void SendLevelData() {
		GameManager.staticscript.SetLevelData (mg_levelDataArray [StaticVariables.sv_ilevelSelected- 1]);
	}

}
