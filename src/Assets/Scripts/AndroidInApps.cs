/*
 * Initializes in-app billing, subscribes to its purchase and inventory events, and records owned
 * products as PlayerPrefs flags for other code to read. Start attaches the handlers before it
 * queries inventory for the two SKUs, so the query's reply reaches queryInventorySucceededEvent. A
 * live purchase and an owned item returned by inventory write the same flags, so a product bought
 * earlier is applied again on every launch. A failed purchase starts another inventory query.
 */
using UnityEngine;
using System.Collections.Generic;      // required to use List<>
using Prime31;

public class AndroidInApps : MonoBehaviour
{
	// fill the key from the python script output or the dev console  - "generated-scripts/google_play_key.py"
	public static AndroidInApps obj;
	void Start()
	{ 
		// Exposes this instance through the static field; an instance started later overwrites it.
		obj = this;
		string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY"; 
		GoogleIAB.init( key );
		// Listen to all events for illustration purposes
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		string[] skus = new string[] { "com.taxisimulator.noads", "com.taxisimulator.unlockalltaxi" };
		GoogleIAB.queryInventory( skus );
	}
	#region Event Listeners
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		if (purchase.productId == "com.taxisimulator.noads") {
			
			// The no-ads flag is stored as the int 1, while the taxi unlocks use the string
			// "true".
			PlayerPrefs.SetInt("NoAdsBuy",1);
			
		}    
		if (purchase.productId == "com.taxisimulator.unlockalltaxi") {
			
			PlayerPrefs.SetString("carBuy2",("true"));
			
			PlayerPrefs.SetString("carBuy2",("true"));
			
			PlayerPrefs.SetString("carBuy3",("true"));
			
			PlayerPrefs.SetString("carBuy4",("true"));

			PlayerPrefs.SetString("carBuy5",("true"));

			PlayerPrefs.SetString("carBuy6",("true"));			
		} 
		
	}
	
	
	void purchaseFailedEvent( string error, int errorCode )
	{
		
		string[] skus = new string[] { "com.taxisimulator.noads", "com.taxisimulator.unlockalltaxi" };
		GoogleIAB.queryInventory( skus );
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
		
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{

		
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		
		Prime31.Utils.logObject( purchases );
		
		Prime31.Utils.logObject( skus );
		
		// Each owned product re-applies the flags that a fresh purchase sets. An empty list leaves
		// the stored flags as they are.
		foreach (GooglePurchase p in purchases) {

			if(p.productId=="com.taxisimulator.noads"){
				
				PlayerPrefs.SetInt("NoAdsBuy",1);
				
			}  
			if(p.productId=="com.taxisimulator.unlockalltaxi"){
				
				PlayerPrefs.SetString("carBuy2",("true"));
				
				PlayerPrefs.SetString("carBuy2",("true"));
				
				PlayerPrefs.SetString("carBuy3",("true"));
				
				PlayerPrefs.SetString("carBuy4",("true"));
				
				PlayerPrefs.SetString("carBuy5",("true"));
				
				PlayerPrefs.SetString("carBuy6",("true"));			
			} 
		}
		
	}
	#endregion
}
