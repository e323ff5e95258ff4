/*
 * Keeps one persistent object that initializes SoomlaStore with GameAssets and turns each market
 * purchase into saved progress. Start subscribes to the store events before calling Initialize,
 * then onMarketPurchase passes the bought item's ID to saveIAP, which writes the matching
 * PlayerPrefs value and plays BuySound.
 */
using System;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;
using UnityEngine;

namespace Soomla.Store.Example
{
	public class IAPInitializer : MonoBehaviour
	{
	private static IAPInitializer instance = null;
		private void Awake() {
			// The first instance survives scene loads; a later duplicate removes only this
			// component, leaving its GameObject in place.
			if (instance == null) {
				instance = this;
				DontDestroyOnLoad (gameObject);
			} else {
				Destroy (this);
			}
		}
		
		private void Start() {
			StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
			StoreEvents.OnMarketPurchase += onMarketPurchase;

			SoomlaStore.Initialize(new GameAssets());
			gameObject.AddComponent<AudioSource>();
			
			// GetComponent returns the first AudioSource on the object, which is the one just
			// added unless the object already had another.
			audioSource = GetComponent<AudioSource>();
		}

	    public void onSoomlaStoreInitialized() {
	    }

		public void onMarketPurchase(PurchasableVirtualItem pvi, String payload, Dictionary<string, string> extra) {
			saveIAP(pvi.ItemId);
		}

 
		void saveIAP (string var)
		{
			if (var == "remove_ads_iap")
			{
				PlayerPrefsX.SetBool("removeAd", true);
				PlayAudio();
			}

			if (var == "unlock_firefighter")
			{
				PlayerPrefsX.SetBool("UnlockFirefighter", true);
				PlayAudio();

			}

			if (var == "unlock_chief_firefighter_officer")
			{
				PlayerPrefsX.SetBool("UnlockChiefFirefighterOfficer", true);
				PlayAudio();

			}

			if (var == "coin_bundle_one")
			{
				// GetInt yields 0 when TotalCoin is unset, so a stored 1200 becomes 6200, while a
				// first purchase stores 5000.
				int Default_Currency = PlayerPrefs.GetInt ("TotalCoin");
				Default_Currency += 5000;
				PlayerPrefs.SetInt ("TotalCoin", Default_Currency);
				PlayAudio();
			}

			if (var == "coin_bundle_two")
			{
				int Default_Currency = PlayerPrefs.GetInt ("TotalCoin");
				Default_Currency += 10000;
				PlayerPrefs.SetInt ("TotalCoin", Default_Currency);
				PlayAudio();

			}

			if (var == "coin_bundle_three")
			{
				int Default_Currency = PlayerPrefs.GetInt ("TotalCoin");
				Default_Currency += 25000;
				PlayerPrefs.SetInt ("TotalCoin", Default_Currency);
				PlayAudio();
			}

			if (var == "coin_2x")
			{
				PlayerPrefsX.SetBool("coindouble", true);
				print (PlayerPrefsX.GetBool("coindouble"));
				PlayAudio();
			}
		}
	
		public AudioClip BuySound;
		private AudioSource audioSource;
		private Canvas canvas;
		private GameObject BagImage;

		void PlayAudio ()
		{
			audioSource.PlayOneShot (BuySound);
		}
	}
}
