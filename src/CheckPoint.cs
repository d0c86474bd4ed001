/*
 * Marks this flag as the current checkpoint when an object with a SmartPlatformController enters
 * its trigger, and switches the flag of the previously stored checkpoint back.
 */
using CreativeSpore.SmartColliders;
using UnityEngine;

public class CheckPoint : MonoBehaviour {
    public Sprite Activated;
    public Sprite Deactivated;
    public SpriteRenderer FlagSprRenderer;

    void Start() {
        FlagSprRenderer.sprite = Deactivated;
    }

    void OnTriggerEnter2D(Collider2D other) {
        SmartPlatformController spc = other.gameObject.GetComponent<SmartPlatformController>();
        if (spc != null) {
            Transform lastCP = spc.CheckPoint;
            if (lastCP != null) {
                CheckPoint cp = lastCP.GetComponent<CheckPoint>();
                if (cp != null) {
                    // The old flag gets this checkpoint's Deactivated sprite; re-entering the same
                    // checkpoint deactivates it and then re-activates it.
                    cp.FlagSprRenderer.sprite = Deactivated;
                }
            }

            spc.CheckPoint = transform;
            FlagSprRenderer.sprite = Activated;            
        }
    }    
}
