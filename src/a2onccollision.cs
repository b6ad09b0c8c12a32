using UnityEngine;

/// <summary>
/// Falling block: any entry into the trigger releases the kinematic body to fall under gravity.
/// </summary>
public class a2onccollision : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void OnTriggerEnter()
    {
        transform.GetComponent<Rigidbody>().isKinematic = false;
        transform.GetComponent<Rigidbody>().useGravity = true;

    }
    void OnDrawGizmos()
    {
        Gizmos.color= Color.cyan;
        Gizmos.DrawSphere(transform.position, 3);
    }
}
