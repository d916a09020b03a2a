using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_ANDROID
using VoxelBusters.NativePlugins;
#endif
using UnityEngine.UI;


public class InAppPurchaseManager : MonoBehaviour
{

#if UNITY_ANDROID
    #region Store products

	public static List<GoogleSkuInfo> storeProducts;
	 
	#endregion
 
	public static string pricesArrayKey="pricesArrayKey";
	
	#region View member variables

	public static string[] allSkus=new string[]{
                                            "com.freegames.impossiblelimodriving.noads",
                                            "com.freegames.impossiblelimodriving.10kcash",
                                            "com.freegames.impossiblelimodriving.20kcash",
                                            "com.freegames.impossiblelimodriving.50kcash",
                                            "com.freegames.impossiblelimodriving.100kcash",
                                            "com.freegames.impossiblelimodriving.150kcash",
                                            "com.freegames.impossiblelimodriving.unlockalllevels",
                                            "com.freegames.impossiblelimodriving.unlockallcars",
                                            "com.freegames.impossiblelimodriving.unlockfreeresumes"
                                             };
    #endregion

     
	/// <summary>In App Products Price List</summary>
	public static List<string> prices= new List<string>();

 
	void  Start (){

        string[] testprices = new string[] { "1", "2", "3" };
        PlayerPrefsX.SetStringArray(pricesArrayKey, testprices);
        #region Initialize In-App Purchases

        string key=	"your public key from the Android developer portal here";
        key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";      
		GoogleIAB.init( key );
        
        GoogleIABManager.billingSupportedEvent += new Action (billingSupportedEvent);
		GoogleIABManager.billingNotSupportedEvent += new Action<string> (billingNotSupportedEvent);
		GoogleIABManager.purchaseSucceededEvent += new Action<GooglePurchase> (purchaseSucceededEvent);
		GoogleIABManager.purchaseFailedEvent += new Action<string,int> (purchaseFailedEvent);
        GoogleIABManager.queryInventorySucceededEvent +=new Action<List<GooglePurchase>, List<GoogleSkuInfo>> (queryInventorySucceededEvent);
        GoogleIABManager.queryInventoryFailedEvent += new Action<string>(queryInventoryFailedEvent);
        GoogleIABManager.consumePurchaseSucceededEvent += new Action<GooglePurchase>(consumePurchaseSucceededEvent);
        GoogleIABManager.consumePurchaseFailedEvent += new Action<string>(consumePurchaseFailedEvent);

        
#endregion

        Invoke("initQueryInventory", 5f);
    }


    void initQueryInventory()
    {
		GoogleIAB.queryInventory (allSkus);
	}


    #region Callback
	void  billingSupportedEvent (){
		Debug.Log ("Renlatia billingSupportedEvent");
	}
	
	
	void  billingNotSupportedEvent (string error){
		Debug.Log ("Renlatia billingNotSupportedEvent: " + error);
	}
	void  purchaseSucceededEvent (GooglePurchase purchase){
		
		
		Debug.Log ("Renlatia purchased Item=" + purchase.productId);
		if(purchase.productId == allSkus[0]){
                PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");         

           
                
        }else if(purchase.productId == allSkus[1]){
           
                MenuManager_New.AddCoins(10000);
                        
        }else if(purchase.productId == allSkus[2]){
                
                MenuManager_New.AddCoins(20000);
                      
        }else if(purchase.productId == allSkus[3]){
                    
                MenuManager_New.AddCoins(50000);
                
        }else if(purchase.productId == allSkus[4]){
                
                MenuManager_New.AddCoins(100000);
                
        }else if(purchase.productId == allSkus[5]){
                   
                MenuManager_New.AddCoins(150000);
                
        }else if(purchase.productId == allSkus[6]){
                   
                PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, 15);
                PlayerPrefs.SetString(StaticVariables.sv_LevelSelectionArray, "111111111111111");
                if(Application.loadedLevelName == "LevelSelection"){
                   Application.LoadLevel(Application.loadedLevel);
                }
        }else if(purchase.productId == allSkus[7]){
                   
            PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, "1111111111");
            if(Application.loadedLevelName == "CarSelection"){
                Application.LoadLevel(Application.loadedLevel);
            }
        }else if(purchase.productId == allSkus[8]){

            PlayerPrefs.SetString("UnlockResumes", "true");

            if(GameManager.staticscript){
                gameConfigs.mee.jarToast("Regenerating player");
                GameManager.staticscript.checkLevelFailVideo = true;
                GameManager.staticscript.RewardVideoAndGo();
            }
        }else{
            GoogleIAB.consumeProduct(purchase.productId);
        }
              
		
	}
	void  purchaseFailedEvent (string error,int response){
		Debug.Log ("purchaseFailedEvent: " + error + ", response: " + response);

		// Notify store about purchase failed, So store can release item after purchase failed
		 GoogleIAB.queryInventory (allSkus);

		
	}

    void queryInventoryFailedEvent(string error){
    


	}
	void  queryInventorySucceededEvent (List<GooglePurchase> purchases,List<GoogleSkuInfo> skus){
        	
		storeProducts = skus;

		
		// Check and consume product if not consumed
		foreach(GooglePurchase product in purchases){
			Debug.Log ("Renlatia found owned Item Warning..###" + product.productId);
               
			GoogleIAB.consumeProduct( product.productId); 

	      
		}
		
		// update price list for display on store front.
		foreach(GoogleSkuInfo skuData in skus){
            PlayerPrefs.SetString(skuData.productId, skuData.price);

            Debug.Log ("-- Found items prices "+ PlayerPrefs.GetString(skuData.productId) + " "+ skuData.productId);

        }
		
		
		}

    void consumePurchaseSucceededEvent(GooglePurchase purchase){
        Debug.Log("Renlatia purchased Item="+purchase.productId);
        
        if(purchase.productId == allSkus[0]){
                PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");         

           
                
        }else if(purchase.productId == allSkus[1]){
           
                MenuManager_New.AddCoins(10000);
                        
        }else if(purchase.productId == allSkus[2]){
                
                MenuManager_New.AddCoins(20000);
                      
        }else if(purchase.productId == allSkus[3]){
                    
                MenuManager_New.AddCoins(50000);
                
        }else if(purchase.productId == allSkus[4]){
                
                MenuManager_New.AddCoins(100000);
                
        }else if(purchase.productId == allSkus[5]){
                   
                MenuManager_New.AddCoins(150000);
                
        }else if(purchase.productId == allSkus[6]){
                   
                PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, 15);
                PlayerPrefs.SetString(StaticVariables.sv_LevelSelectionArray, "111111111111111");
                if(Application.loadedLevelName == "LevelSelection"){
                       Application.LoadLevel(Application.loadedLevel);
                }
        }else if(purchase.productId == allSkus[7]){
                   
            PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, "1111111111");
            if(Application.loadedLevelName == "CarSelection"){
                    Application.LoadLevel(Application.loadedLevel);
            }
            }else if(purchase.productId == allSkus[8]){

            PlayerPrefs.SetString("UnlockResumes", "true");

            if(GameManager.staticscript){
                gameConfigs.mee.jarToast("Regenerating player");
                GameManager.staticscript.checkLevelFailVideo = true;
                GameManager.staticscript.RewardVideoAndGo();
            }
        }else{
                GoogleIAB.consumeProduct(purchase.productId);
        }
        
        
	}



    void consumePurchaseFailedEvent(string error){

        Debug.Log("consumePurchaseFailedEvent: "+error);
    }
	#endregion

	#endif
 

 
}
