/*
 * Eases this object along x toward a point 0.4 units right of Target, leaving y and z unchanged.
 */
using UnityEngine;

public class FollowController : MonoBehaviour
{

    public GameObject WallLeft;
    public Transform Target;
    public Transform tranformbg;
    public bool ApplyTargetRotation;
    public float DampTime = 0.15f;
    public float RotationDampTime = 0.25f;
    public float Speedmove = 0.12f;

    private Vector3 velocity = Vector3.zero;
    
    void Start()
    {
    }

    void FixedUpdate()
    {
        // It follows only once Target's x is more than 0.4 units left of this object's x or
        // anywhere to its right, so the goal always lies to the right.
        if (Target.position.x > transform.position.x - 0.4f)
        {
            Vector3 position = new Vector3(Target.position.x + 0.4f, transform.position.y, transform.position.z);
            transform.position = Vector3.SmoothDamp(transform.position, position, ref velocity, DampTime);
        }
    }
}
