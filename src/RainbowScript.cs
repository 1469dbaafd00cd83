/*
 * Sends a rainbow up from y -150 at 200 units per second, carrying a score sprite at a sixth of
 * its height, and hides both at y 150, about 1.5 seconds later.
 */
using UnityEngine;

public class RainbowScript : MonoBehaviour {
	public GameObject MyScore;

	void SetMeUp() {
		Vector3 p = transform.position;
		p.y = -150;
		transform.position = p;
		if (MyScore) {
			MyScore.SetActive(true);
			// ScoreOffset 3 shifts the texture by 0.375 horizontally.
			MyScore.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0.125f*Stat.ScoreOffset, -0.125f));
			Vector3 np = MyScore.transform.position;
			np.y = -25;
			MyScore.transform.position = np;
		}
	}
	// Use this for initialization
	void Start () {
		SetMeUp();
	}

	/// <summary>
	/// Re-enabling restarts the rise from the bottom.
	/// </summary>
	void OnEnable() {
		SetMeUp();
	}

	// Update is called once per frame
	void Update () {
		Vector3 p = transform.position;
		p.y+=Time.deltaTime*200;
		transform.position = p;
		if (MyScore) {
			Vector3 np = MyScore.transform.position;
			np.y = p.y/6;
			MyScore.transform.position = np;
		}

		if (p.y>=150) {
			if (MyScore) {
				MyScore.SetActive(false);
			}
			gameObject.SetActive(false);
		}
	}
}
