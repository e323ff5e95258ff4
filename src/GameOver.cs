/*
 * Ends the game through the scene's InputManager on any trigger entry, or from a button that also
 * activates chartboostManager.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	public GameObject chartboostManager;
	InputManager inputManager;
	void Start () {

		inputManager =FindObjectOfType<InputManager> ();
	
	}
	void OnTriggerEnter(Collider other)
	{
		inputManager.GameOver (true);
		Destroy (this.gameObject);
	
	}

	public void GameOverButtonPress()

	{
		chartboostManager.SetActive (true);

		inputManager.GameOver (true);


	}



}
