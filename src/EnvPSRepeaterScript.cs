using UnityEngine;

public class EnvPSRepeaterScript : MonoBehaviour {
	public GameObject dom;
	public int TotalLength = 100;
	// Use this for initialization
	void Start () {
		if (!dom) {
			// With no object to follow, Update would fail every frame, so the script switches
			// itself off.
			GetComponent<EnvPSRepeaterScript>().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Once the tracked object is 25 units past the end of this piece, it jumps ahead by its
		// length plus 100.
		if (dom.transform.position.x > transform.position.x+TotalLength+25) {
			Vector3 p = transform.position;
			p.x += TotalLength+100;
			transform.position = p;
		}
	}
}
