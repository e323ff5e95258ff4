/*
 * Wires a button to buy the store item whose ID is this object's name, and disables the button at
 * start if the saved removeAd flag is already true.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Soomla.Store.Example {
    public class RemoveAds : MonoBehaviour {

        /// <summary>
        /// This button you press to Remove interstitial Ads
        /// </summary>
        [SerializeField]
        private Button removeButton = null;

        // Use this for initialization
        void Start () {
            

            if (PlayerPrefsX.GetBool("removeAd") == true)
            {
                removeButton.GetComponent<Button>().interactable = false;

            }
            removeButton.onClick.AddListener(() =>RemoveButtonClicked());
        }
        void RemoveButtonClicked()
        {
            try
            {
                // The GameObject's name serves as the item ID, so renaming the object changes
                // which item is bought; any purchase exception is only logged.
                StoreInventory.BuyItem(gameObject.name);

            }
            catch (System.Exception ex)
            {
                Debug.LogError("Error In-App-Purchase : " + ex.Message);
            }
           
        }

    }
}
