using UnityEngine;

/// <summary>
/// Sits on a wheel: IsGrounded is true while the wheel's collider touches another collider, and
/// false once the last contact ends.
/// </summary>
public class wheelIsGround_New : MonoBehaviour
{
    public bool IsGrounded;
    int contacts;

    void OnCollisionEnter()
    {
        contacts++;
        IsGrounded = true;
    }

    void OnCollisionExit()
    {
        contacts--;
        IsGrounded = contacts > 0;
    }
}
