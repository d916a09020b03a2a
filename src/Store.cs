/*
 * Handles store buttons: the back button loads a scene picked from MenuManager_New.lastLoadedPage,
 * and purchase starts a Google in-app purchase for a SKU chosen by index.
 */
using UnityEngine;

public class Store : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void BackBtnLoad()
	{
		// "levelcomplete" also returns to CarSelection; any other value, including null, loads
		// MenuScene.
		if(MenuManager_New.lastLoadedPage == "carselection")
		{
		Application.LoadLevel ("CarSelection");
		}
		else if (MenuManager_New.lastLoadedPage == "levelselection")
		{
			Application.LoadLevel ("LevelSelection");
		}

		else if (MenuManager_New.lastLoadedPage == "levelcomplete")
		{
			Application.LoadLevel ("CarSelection");
		}
		else 
		{
			Application.LoadLevel ("MenuScene");
		}
	}


	public void purchase (int productNum){
		print ("product number "+productNum);
		GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[productNum]);
	}
}
