/*
 * Acts as a trigger zone that deactivates coins, question boxes and box checks entering it.
 */
using UnityEngine;

public class CheckHidenItem : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.tag)
        {
            // Objects with any other tag pass through untouched.
            case "Coin":
                other.gameObject.SetActive(false);
                break;
            case "BoxQuest":
                other.gameObject.SetActive(false);
                break;
            case "BoxCheck":
                other.gameObject.SetActive(false);
                break;
        }
    }
}
