/*
 * At Start, hides the parent object when IAPInitializer has stored the UnlockFirefighter flag,
 * then wires the button to buy the item named like this GameObject; the flag is read only there.
 */
using UnityEngine;
using Soomla.Store;
using UnityEngine.UI;


namespace Soomla.Store.Example
{
	public class FireFighterUnlock : MonoBehaviour 
	{
		
	[SerializeField] private Button removeButton;

		void Start()
		{
			
			if (PlayerPrefsX.GetBool("UnlockFirefighter"))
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
