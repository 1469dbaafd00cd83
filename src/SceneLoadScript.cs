/*
 * Waits half a second after starting, then loads build scene 1 synchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SceneLoadScript : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		StartCoroutine("LoadGame");
	}

	IEnumerator LoadGame() {
		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene(1);
	}
}
