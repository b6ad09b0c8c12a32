using UnityEngine;

/// <summary>
/// Once hit, it keeps switching kinematic off every frame, so any other script that sets it back is
/// overridden.
/// </summary>
public class S3tahtaBlogu : MonoBehaviour
{
    public bool asd;
    Vector3 currentAngle;
    float asd2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (asd)
        {
            
            transform.GetComponent<Rigidbody>().isKinematic = false;
            
        }
    }
    void OnCollisionEnter()
    {
        asd = true;
    }
}
