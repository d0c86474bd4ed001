/*
 * Reveals a brick box's top, bottom and top-plane objects the first time a collider tagged
 * CheckEnableFirst enters its trigger.
 */
using UnityEngine;

public class CheckShowBoxBrick : MonoBehaviour {

    public GameObject sptop;
    public GameObject bottom;
    public GameObject sptopplane;

    BoxCollider2D boxcoll2d;
	void Start () {
        boxcoll2d = GetComponent<BoxCollider2D>();
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.tag)
        {
            case "CheckEnableFirst":
                sptopplane.SetActive(true);
                sptop.SetActive(true);
                bottom.SetActive(true);

                // Disabling its own collider makes the reveal happen once.
                boxcoll2d.enabled = false;
                break;
        }
    }
}
