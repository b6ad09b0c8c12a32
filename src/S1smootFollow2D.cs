using UnityEngine;

/// <summary>
/// Moves the main camera toward a fixed offset from the target and turns this transform toward the
/// target.
/// </summary>
public class S1smootFollow2D : MonoBehaviour
{
    public Transform target;
    public float positionDamping = 10f;
    public Vector3 deltaPos = new Vector3(-0.73f, 0.5f, -13.7f);
    // The bike root handed over online: its own "cameraTarget" is followed, not the first one found.
    public Transform MotorAna;
    // A factor on positionDamping that camera zones ease; 1 leaves the follow as it is.
    public float emre = 1f;
    void Start()
    {        
        if (!target)
        {
            // The lookup happens at start and again every physics step while no target is set, so
            // a "cameraTarget" spawned later is still found.
            target = FindTarget();
        }

        if (!target)
        {
            Debug.Log("SmoothFollow2D: no target");
        }
    }

    public void FixedUpdate()
    {
        if (target)
        {
            // p is pushed 10 units along +Z. With the default deltaPos the camera settles about
            // 3.7 units ahead of the target in Z.
            Vector3 p = target.position + Vector3.forward * 10;

            // Only Camera.main is moved here, while the rotation below goes on this transform.
            // They are the same object only if this script sits on the main camera.
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, p + deltaPos, positionDamping * emre * Time.deltaTime);

            Quaternion r = Quaternion.LookRotation(target.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, r, Time.deltaTime * 5);
        }
        else
        {
            target = FindTarget();
        }
    }

    Transform FindTarget()
    {
        if (MotorAna)
        {
            foreach (Transform t in MotorAna.GetComponentsInChildren<Transform>())
            {
                if (t.name == "cameraTarget")
                {
                    return t;
                }
            }
            return null;
        }
        GameObject targetObject = GameObject.Find("cameraTarget");
        return targetObject ? targetObject.transform : null;
    }
}
