/*
 * Clicking the button buys the store item whose ID equals this GameObject's name via
 * StoreInventory; any thrown exception is logged rather than propagated.
 */
using UnityEngine;
using Soomla.Store;
using UnityEngine.UI;


namespace Soomla.Store.Example
{
	public class BuyCoins : MonoBehaviour 
	{
		
	[SerializeField] private Button buyButton;

		 private void Start()
		 {
			
			 buyButton.onClick.AddListener (() => {
				BuyButtonClicked ();
			});
		}

		 private void BuyButtonClicked ()
		 {
			 try {
				 StoreInventory.BuyItem (gameObject.name);
			 } catch (System.Exception e) {
				 Debug.LogError ("Error In-App-Purchase : " + e.Message); 
			 }
		 }

	}
}
