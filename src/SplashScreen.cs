/*
 * Waits waitTime seconds after start, then loads the scene at build index 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplashScreen : MonoBehaviour {

    public float waitTime = 1.5f;
	void Start () {
        StartCoroutine(LoadMainMenu(waitTime));
	}
	IEnumerator LoadMainMenu(float time) {
        yield return new WaitForSeconds(time);
        Application.LoadLevel(1);
    }
}
