/*
 * Activates a linked enemy when a collider tagged CheckEnableFirst first reaches it. At Start the
 * trigger moves onto the enemy's position, so activation happens where the enemy stands.
 */
using UnityEngine;

public class CheckShowEnemy : MonoBehaviour {

    public GameObject Enemy;
    BoxCollider2D boxcolider;
	void Start () {
        boxcolider = GetComponent<BoxCollider2D>();
        if (Enemy != null)
        {
            transform.position = Enemy.transform.position;
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.tag)
        {
            case "CheckEnableFirst":
                if (Enemy != null)
                {
                    Enemy.SetActive(true);
                }

                // Turning the collider off makes the check fire once, even when no enemy is
                // linked.
                boxcolider.enabled = false;
                break;
        }
    }
}
