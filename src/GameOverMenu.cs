using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// DisableButtons and EnableButtons are mirror images, so any object toggled in one must be toggled
/// the opposite way in the other.
/// </summary>
public class GameOverMenu : MonoBehaviour {

	// This script is included on the GameOver Canvas.
	// Create an event on the "On Click" event of Share Page Buttons calling this script and the function 
	// "DisableButtons()" when the user enters the share page of the game over.

	// Create an empty GameObject. Expand it on the Inspector and shown all the buttons
	// that should be disabled when the user go to the share page. The number you put on
	// the variable array "Disable Buttons", must be equal to the number of buttons on the
	// "Game Over" menu. Drag and drop all those buttons into this disableButtons[] array.
	public GameObject[] disableButtons;
	public GameObject shareButton01;
	public GameObject facebook;
	public GameObject tweeter;

	// The DisableButtons() function must be executed only once. Create an event
	// on the "On Click" panel of the Share/Back buttons calling this gameObject script
	// and the DisableButtons() function.
	public void DisableButtons(){
		// Every referenced object must be assigned in the Inspector, because an unassigned one
		// throws and stops the remaining toggles.
		facebook.SetActive (true);
		tweeter.SetActive (true);
		for (int i = 0; i < disableButtons.Length; i++){
			shareButton01.SetActive (true);
			disableButtons[i].SetActive (false);
		}
	}

	// The EnableButtons() function must be executed only once. Create an event
	// on the "On Click" panel of the Share/Back buttons calling this gameObject script
	// and the EnableButtons() function.
	public void EnableButtons(){
		facebook.SetActive (false);
		tweeter.SetActive (false);
		for (int i = 0; i < disableButtons.Length; i++){
			shareButton01.SetActive (false);
			disableButtons[i].SetActive (true);
		}
	}
}
