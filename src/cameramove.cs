using UnityEngine;

public class cameramove : MonoBehaviour
{
    public float interpVelocity;
    public GameObject target;
    public Vector3 offset;
    private Vector3 targetPos;

    void Start()
    {
        targetPos = transform.position;
        target = GameObject.FindGameObjectWithTag("Player");

    }

    void FixedUpdate()
    {
        // Skipped when no object tagged Player was found at start.
        if (target)
        {
            Vector3 posNoZ = transform.position - offset;
            // Camera z is matched to the target so the distance is planar and the camera keeps its
            // own depth; it settles at the target plus the offset.
            posNoZ.z = target.transform.position.z;

            Vector3 targetDirection = (target.transform.position - posNoZ);
            // Speed scales with distance: 2 units away gives 30 units per second, so the camera
            // catches up faster when far behind.
            interpVelocity = targetDirection.magnitude * 15f;

            targetPos = transform.position + (targetDirection.normalized * interpVelocity * Time.deltaTime);
            // Blending a quarter of the way each step adds extra smoothing on top of the speed
            // scaling.
            transform.position = Vector3.Lerp(transform.position, targetPos, 0.25f);

        }

    }

}
