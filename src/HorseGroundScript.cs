using UnityEngine;

public class HorseGroundScript : MonoBehaviour {
	int tick;
	
	// Use this for initialization
	void Start () {
		tick = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Stat.Scene == 1) {
			tick++;
			// The ground check runs only every sixth frame while Stat.Scene is 1; Stat.grounded
			// keeps its old value in between.
			if (tick == 6) {
				tick = 0;
				Vector3 p = transform.position;
				// The ray starts one unit behind the object on x and reaches only 0.25 units down.
				p.x -= 1;
				Stat.grounded = Physics.Raycast(p, Vector3.down, 0.25f);
			}
		}
	}
}
