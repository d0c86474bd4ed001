/*
 * Drifts a cloud slowly left and wraps it back to the right when it reaches a hide boundary.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {

    Rigidbody2D rigi2d;
	void Start () {
        rigi2d = GetComponent<Rigidbody2D>();
        rigi2d.velocity = new Vector3(-0.05f, 0f, 0f);
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.gameObject.tag)
        {
            case "BoxCheckHidenObj":
                // Jumps 1720 units right in local space with a new height from 0 to 200; for
                // example, x = -900 becomes 820.
                transform.localPosition = new Vector3(transform.localPosition.x + 1720f, Random.Range(0f,200f), transform.localPosition.z);
                break;
        }
    }
}
