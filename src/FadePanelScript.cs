using UnityEngine;
using UnityEngine.UI;

public class FadePanelScript : MonoBehaviour {
	Image myimg;
	Color c;
	bool fadingin;
	bool fadingout;

	/// <summary>
	/// The Image is fetched here, so FadeIn must run before FadeOut or Update can touch myimg.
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
		c = myimg.color;
		// Color alpha is 0 to 1, so 255 and the per-second step of 255 both saturate it; the fade
		// finishes within about one frame.
		c.a = 255;
		myimg.color = c;
		fadingout = true;
		fadingin = false;
	}

	// Update is called once per frame
	void Update () {
		if (fadingin) {
			c = myimg.color;
			c.a += Time.deltaTime*255;
			if (c.a>250) {
				c.a = 255;
				fadingin = false;
				fadingout = false;
			}
			myimg.color = c;
		}
		if (fadingout) {
			c = myimg.color;
			c.a -= Time.deltaTime*255;
			myimg.color = c;
			// The panel deactivates itself when faded out, so it must be re-enabled before the
			// next FadeIn.
			if (c.a<5) {
				fadingin = false;
				fadingout = false;
				gameObject.SetActive(false);
			}
		}
	}
}
