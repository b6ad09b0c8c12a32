using UnityEngine;

/// <summary>
/// Drops this body once the motor's grandchild comes within 30 units.
/// </summary>
public class distann : MonoBehaviour {
	public Transform motor;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Requires the motor to have a child, and that child a child, or this throws.
		if (Vector3.Distance (transform.position, motor.GetChild(0).GetChild(0).position) < 30)
		{
			GetComponent<Rigidbody> ().useGravity = true;
			GetComponent<Rigidbody> ().isKinematic = false;
		}
	}
}
