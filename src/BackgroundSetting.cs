/*
 * Places three backgrounds side by side, 1280 local units apart, starting at the origin.
 */
using UnityEngine;

public class BackgroundSetting : MonoBehaviour {
    public Transform bg1;
    public Transform bg2;
    public Transform bg3;

    public void ResetDefaul()
    {
        bg1.localPosition = new Vector3(0, 0, 0);
        bg2.localPosition = new Vector3(bg1.localPosition.x + 1280, bg1.localPosition.y, bg1.localPosition.z);
        // Result: bg1 x=0, bg2 x=1280, bg3 x=2560.
        bg3.localPosition = new Vector3(bg2.localPosition.x + 1280, bg2.localPosition.y, bg2.localPosition.z);
    }
}
