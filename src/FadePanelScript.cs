using UnityEngine;
using UnityEngine.UI;

public class FadePanelScript : MonoBehaviour {
	Image myimg;
	Color c;
	bool fadingin;
	bool fadingout;

	/// <summary>
	/// The Image is fetched here and in FadeOut, so either may run first.
	/// </summary>
	public void FadeIn() {
		myimg = gameObject.GetComponent<Image>();
		fadingin = false;
		fadingout = false;
		c = myimg.color;
		c.a = 0;
		myimg.color = c;
		fadingout = false;
		fadingin = true;
	}

	public void FadeOut() {
		myimg = gameObject.GetComponent<Image>();
		c = myimg.color;
		c.a = 1;
		myimg.color = c;
		fadingout = true;
		fadingin = false;
	}

	// Update is called once per frame
	void Update () {
		if (fadingin) {
			c = myimg.color;
			c.a += Time.deltaTime;
			if (c.a>0.98f) {
				c.a = 1;
				fadingin = false;
				fadingout = false;
			}
			myimg.color = c;
		}
		if (fadingout) {
			c = myimg.color;
			c.a -= Time.deltaTime;
			myimg.color = c;
			// The panel deactivates itself when faded out, so it must be re-enabled before the
			// next FadeIn.
			if (c.a<0.02f) {
				fadingin = false;
				fadingout = false;
				gameObject.SetActive(false);
			}
		}
	}
}
