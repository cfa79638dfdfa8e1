/*
 * Fires shots: each Fire, if LevelChange.crossHairBool holds and bullets remain, spends one and
 * destroys the nearest object hit when tagged bottle.
 */
using UnityEngine;

public class weponfire : MonoBehaviour {

	public int leftBullets;

	void Start () {
		leftBullets = LevelManager.noOfBullets;
	}

	// The fire button.
	public void Fire () {
		if (LevelChange.crossHairBool && leftBullets > 0) {
			leftBullets--;
			RaycastHit hit;
			if (Physics.Raycast (transform.position, transform.forward, out hit) && hit.collider.tag == "bottle") {
				Destroy (hit.collider.gameObject);
				LevelChange.bottleDamged++;
			}
		}
	}
}
