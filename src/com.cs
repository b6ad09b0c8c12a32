using UnityEngine;

/// <summary>
/// While a body with the motor's tag stays inside the trigger, pushes the motor upward every
/// physics step.
/// </summary>
public class com : MonoBehaviour {
	public float Force;
	public Transform Motor;
	Transform Co;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	void OnTriggerStay(Collider Col)
	{
		// Compares tags, so any object sharing the motor's tag keeps the lift running.
		if (Col.transform.tag == Motor.transform.tag)
		{
			// The force is applied once per trigger-stay callback, so the total lift grows with
			// how long the rider stays inside.
			Motor.transform.GetComponent<Rigidbody>().AddForce(Vector3.up * Force);
		}
	}
}
