/*
 * Records the y rotation of coll at start, or 0 when coll is unset.
 */
using UnityEngine;

public class TileDataScript : MonoBehaviour {
	public GameObject coll;
	public Vector3 myoffset;
	public float myrot;
	public int mylength;
	
	// Use this for initialization
	void Start () {
		if (coll!=null) {
			myrot = coll.transform.localEulerAngles.y;
		} else {
			myrot = 0;
		}
	}
}
