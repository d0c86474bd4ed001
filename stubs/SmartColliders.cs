// Stand-in for the SmartColliders asset, which no registry serves: a contact as the engine's part
// reports it, and the player's controller with its last checkpoint.
using UnityEngine;

namespace CreativeSpore.SmartColliders;

public class SmartContactPoint
{
    public Vector3 normal;
    public Collider2D otherCollider;
}

public class SmartPlatformController : MonoBehaviour
{
    public Transform CheckPoint;

    // Puts the player back at its last checkpoint.
    public void Kill()
    {
        if (CheckPoint != null)
        {
            transform.position = CheckPoint.position;
        }
    }
}
