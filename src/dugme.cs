using UnityEngine;

/// <summary>
/// Raises the motor's left in-air rotation speed from 70 to 170 while the front-wheel object is
/// inside the trigger.
/// </summary>
public class dugme : MonoBehaviour {
	public GameObject motor;
	public GameObject Onteker;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnTriggerStay(Collider col)
	{
		if (col.gameObject == Onteker)
		{
			motor.GetComponent<Motorcycle_New> ().inAirRotationSpeedLeft = 170f;
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject == Onteker)
		{
			motor.GetComponent<Motorcycle_New> ().inAirRotationSpeedLeft = 70f;
		}
	}
}
