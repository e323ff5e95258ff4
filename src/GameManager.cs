/*
 * Pressing Escape loads the scene at build index 1.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	void Start () {

	}

	void Update () {

			if (Input.GetKeyDown(KeyCode.Escape))
			{
			Application.LoadLevel(1);
			}

	}


}
