using UnityEngine;


/// <summary>
/// The a4 trampoline: resets a touching wheel's velocity each step, then kicks the active bike
/// under motor upward.
/// </summary>
public class a4trampolin : MonoBehaviour {
    public float deger;
    public Transform motor;

    void OnCollisionStay(Collision col)
    {
        if (col.gameObject.tag == "Teker")
        {
            col.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
            // The kick goes to child 7 of the last active bike among the first six children of
            // motor, with 2*deger*deltaTime added each step as on A3Trambolin.
            Transform bike = null;
            for (int i = 0; i < 6; i++)
            {
                if (motor.GetChild(i).gameObject.GetActive())
                {
                    bike = motor.GetChild(i).GetChild(7);
                }
            }
            bike.GetComponent<Rigidbody>().AddForce(new Vector3(0, 2, 0) * deger * Time.deltaTime, ForceMode.VelocityChange);
        }
    }
}
