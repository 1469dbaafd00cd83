/*
 * When sca is set, scales each axis once at start by its own random factor between 0.9 and 1.11.
 */
using UnityEngine;

public class RandomTransformScript : MonoBehaviour {
	public bool pos, rot, sca;
	// Use this for initialization
	void Start () {
		if (pos) {
		}
		if (rot) {
		}
		if (sca) {
			Vector3 p = transform.localScale;
			p.x*=Random.Range(0.9f,1.11f);
			p.y*=Random.Range(0.9f,1.11f);
			p.z*=Random.Range(0.9f,1.11f);
			transform.localScale = p;
		}
	}
	
	
}
