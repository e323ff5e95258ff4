/*
 * At Start, hides the parent object if IAPInitializer has already stored the
 * UnlockChiefFirefighterOfficer flag, and wires the button to buy the store item whose ID equals
 * this GameObject's name.
 */
using UnityEngine;
using Soomla.Store;
using UnityEngine.UI;


namespace Soomla.Store.Example
{
	public class ChiefFirefighterOfficerUnlock : MonoBehaviour 
	{
		
		[SerializeField] private Button removeButton;

		 void Start()
		 {
			if (PlayerPrefsX.GetBool("UnlockChiefFirefighterOfficer"))
			{
				transform.parent.gameObject.SetActive (false);
			}
			 removeButton.onClick.AddListener (() => {
				RemoveButtonClicked ();
			});
		}

		 void RemoveButtonClicked ()
		 {
			 try {
				 StoreInventory.BuyItem (gameObject.name);
			 } catch (System.Exception e) {
				 Debug.LogError ("Error In-App-Purchase : " + e.Message); 
			 }
		 }

	}
}
