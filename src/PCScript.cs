/*
 * Handles the player's collisions and falls: hitting an obstacle named Obs while KeyP[1] is set
 * removes it with a coloured explosion, while every other collision, and dropping below y -8, sets
 * DieNow.
 */
using UnityEngine;

public class PCScript : MonoBehaviour {
	public Animator exp;
	public GameObject exh;

	// Use this for initialization
	void Start () {
		
	}
	

	public void PlaceExp(Vector3 p) {
		exh.transform.position = new Vector3(p.x+3, 4, -3);
		exh.transform.localEulerAngles = new Vector3(0, 0, Random.Range(0,360));
		exh.GetComponent<SpriteRenderer>().color = new Color(Random.Range(0.4f,1), Random.Range(0.4f,1), Random.Range(0.4f,1));
		exp.CrossFade("exp1c", 0);
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.collider.name=="Obs" && Stat.KeyP[1]) {
				PlaceExp(collision.collider.gameObject.transform.position);
				collision.collider.gameObject.SetActive(false);
		} else {
			// Invulnerability time above zero, or a death already pending, makes the collision
			// harmless.
			if (!Stat.DieNow && Stat.invultime <= 0) {
				Stat.DieNow = true;
			}
		}
	}


	// Update is called once per frame
	void Update () {
		if (transform.position.y < -8 && !Stat.DieNow) {
			Stat.DieNow = true;
		}
	}
}
