/*
 * Deactivates its own object when it enters a trigger tagged CheckEndBox; ShowBox does nothing.
 */
using UnityEngine;

public class CheckDemo : MonoBehaviour {

	void Start () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.tag)
        {
            case "CheckEndBox":
                gameObject.SetActive(false);
                break;
        }
    }

    public void ShowBox()
    {

    }
}
