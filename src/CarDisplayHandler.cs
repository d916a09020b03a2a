/*
 * Collects the wheel children of this car at Start and, through ActivateButton, hands control back
 * to the carousel so the change-car buttons and stats reappear.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class CarDisplayHandler : MonoBehaviour {


	public Vector3 mv_goToPosi;
	public Vector3 mv_backToPosi;
	public List<Transform> wheelTransform;

	// Use this for initialization
	void Start () {
		// Iterates only direct children, and appends to the list, so entries set in the inspector
		// are kept.
		foreach (Transform wheel in this.transform) {
			if (wheel.tag == "Wheel") {
				wheelTransform.Add (wheel);
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void GoForward(){
		ActivateButton ();

		for (int i = 0; i < wheelTransform.Count; i++) {
			
		}
	}

	public void GoBackward()
	{
		for (int i = 0; i < wheelTransform.Count; i++) {
				}
	}

	public void ActivateButton()
	{
		// Needs an enabled CameraHandler, since staticscript is null otherwise.
		CameraHandler.staticscript.ActivateChangeGroup();
	}
}
