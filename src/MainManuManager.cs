/*
 * Handles main-menu UI events: Escape and Cancel show and hide ExitPanel, the option handlers show
 * and hide OptionPanel, PlayGame loads Level_00, and the sound toggle pauses or resumes audio
 * through AudioListener.pause.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MainManuManager : MonoBehaviour

{

		public GameObject ExitPanel;
		public GameObject OptionPanel;
		public GameObject SoundCheck;

		void Update ()
		{

				if (Input.GetKeyDown (KeyCode.Escape)) {
					
						ExitPanel.SetActive (true);
				}

		}

		public void PlayGame ()
		{
				StartCoroutine (LoadingImage ());
		

				Application.LoadLevel ("Level_00");
		}

		public void OptionClicked ()
		{
				OptionPanel.SetActive (true);
		}

		public void RateUs ()
		{

				Application.OpenURL ("url");
		}

		IEnumerator LoadingImage ()
		{
				yield return new WaitForSeconds (0.5f);


		}

		public void SoundToggle ()
		{
				// Reads the Toggle on SoundCheck at each call, so that component must exist; off
				// pauses listener audio, and on resumes it.
				if (SoundCheck.GetComponent<Toggle> ().isOn == false) {
						AudioListener.pause = true;
						print ("off");
				} else {
						AudioListener.pause = false;
						print ("on");
				}
		}

		public void ExitGame ()
		{
				Application.Quit ();
		}

		public void Cancel ()
		{
				ExitPanel.SetActive (false);
		}

		public void BackToMainMenu ()
		{
				OptionPanel.SetActive (false);
		}

}
