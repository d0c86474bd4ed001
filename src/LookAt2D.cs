/*
 * Each frame, turns this object about z so that its local up axis points at Target, and does
 * nothing while Target is unset.
 */
using UnityEngine;

public class LookAt2D : MonoBehaviour {

    public Transform Target;
    
	// Update is called once per frame
	void Update () {
        if (Target != null) {
            Vector3 target = Target.transform.position;
            Vector3 direction = target - this.transform.position;
            // Atan2 measures from +x, and subtracting 90 makes a target straight to the right give
            // -90 degrees.
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90;
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }
	}
}
