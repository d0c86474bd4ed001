/*
 * Moves this object right when its trigger touches a collider tagged BoxCheckHidenObj.
 */
using UnityEngine;

public class BackgroundEvent : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D other) {
		switch (other.tag) {
		case "BoxCheckHidenObj":
			// 3840 equals three 1280-unit background spacings.
			transform.localPosition = new Vector2 (transform.localPosition.x + 3840, transform.localPosition.y);
			break;
		}
	}
}
