/*
 * Plays the logo animation, then loads build scene 1 with a progress bar once the screen is
 * touched or the animation passes 90%.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DonLogoScript : MonoBehaviour {
	public Animator LogoAn;
	public Image pbar;
	public GameObject loadingbar;
	AsyncOperation async = null;	

	bool startedload;
	// Use this for initialization
	void Start () {

		if (Screen.height>Screen.width) {
			transform.position = new Vector3(0,10,1);
		}
		loadingbar.SetActive(false);
	}

	IEnumerator load() {
		async = SceneManager.LoadSceneAsync(1);
		async.allowSceneActivation = false;
        yield return async;
	}
	
	// Update is called once per frame
	void Update () {
		if (startedload) {
			Vector3 s = pbar.rectTransform.localScale;
			// Progress 0.5 shows 0.61; below 0.1 shows 0, and above 0.89 clamps to 1.
			s.x = async.progress+0.11f;
			if (async.progress<0.1f) {
				s.x = 0f;
			}
			if (s.x>1f) {
				s.x = 1f;
			}
			pbar.rectTransform.localScale = s;
		}
		
		if (!startedload) {
			if (Input.touchCount>0 || LogoAn.GetCurrentAnimatorStateInfo(0).normalizedTime>=0.9f) {
				loadingbar.SetActive(true);
				// The coroutine runs up to its first yield inside StartCoroutine, so async is
				// already assigned when the next line uses it.
				StartCoroutine("load");
				async.allowSceneActivation = true;
				startedload = true;
			}
		}
	}
}
