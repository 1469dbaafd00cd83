using UnityEngine;

public class DonLogoLampScript : MonoBehaviour {
	Light mylight;

	void Start () {
		mylight = gameObject.GetComponent<Light>();
	}
	
	// Update is called once per frame
	void Update () {
		// The light's intensity tracks the parent's horizontal scale, so a scale animation on the
		// parent also drives the glow.
		mylight.intensity = transform.parent.localScale.x;
	}
}
