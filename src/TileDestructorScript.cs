using UnityEngine;

public class TileDestructorScript : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		// Distance checks run only on the frame the camera tick equals 4, not every frame.
		if (Stat.cam.GetTick()==4) {
			// Tiles more than tiledestructorpoint units behind the camera on x are deactivated
			// rather than destroyed.
			if (transform.position.x<=Stat.cam.transform.position.x-Stat.tiledestructorpoint) {
				gameObject.SetActive(false);
			}
		}
	}
}
