/*
 * Each smart-trigger stay contact with a Player-tagged object sends that object a Kill message,
 * which no receiver is required to handle.
 */
using CreativeSpore.SmartColliders;
using UnityEngine;

public class KillsOnTouch : MonoBehaviour {

    private void OnSmartTriggerStay2D(SmartContactPoint smartContactPoint) {
        GameObject goCol = smartContactPoint.otherCollider.gameObject;
        bool bIsPlayer = goCol.tag == "Player";
        if (bIsPlayer) {
            goCol.SendMessage("Kill", SendMessageOptions.DontRequireReceiver);
        }
    }
}
