/*
 * Accepts one Fire1 press per 1.5-second cooldown: a press clears spawned, MoveDown starts
 * SpawnBlock, and the coroutine sets spawned again unless GameOver has run first. GameOver then
 * hides PauseButton and shows every GameOverGUI object.
 */
using UnityEngine;
using System.Collections;

public class InputManager : MonoBehaviour
{

		public GameObject[] GameOverGUI;
		public GameObject PauseButton;
		bool spawned;
		public bool gameOver;
		public int spawnCount;



		void Start ()
		{

				gameOver = false;
				spawned = true;
				spawnCount = 0;
				for (int i = 0; i<GameOverGUI.Length; i++) {
						GameOverGUI [i].SetActive (false);
				}

				StartCoroutine (SpawnBlock ());


		}
		void Update ()
		{

				// Presses during the cooldown or after game over are ignored.
				if (Input.GetButtonDown ("Fire1") && spawned == true && gameOver == false) {

						spawned = false;
						MoveDown ();

				}

		}

		IEnumerator SpawnBlock ()
		{
				yield return new WaitForSeconds (1.5f);
				// Once gameOver is set, spawned stays false, so no later press gets through.
				if (gameOver == false) {
						spawned = true;
				}
		}
		void MoveDown ()
		{
				if (gameOver == false) {
					
						StartCoroutine (SpawnBlock ());

				}



		}
		public void GameOver (bool over)
		{
				if (over == true) {
						gameOver = true;
						PauseButton.SetActive(false);
						for (int i = 0; i<GameOverGUI.Length; i++) {
								GameOverGUI [i].SetActive (true);
						}

				}

		
		} 



}
