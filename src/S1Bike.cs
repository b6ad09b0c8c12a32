/*
 * Each physics step, keeps spin only about the local x axis, tilts from horizontal input, drives
 * the accWheels from vertical input, and raises drag with squared speed.
 */
using UnityEngine;

public class S1Bike : MonoBehaviour
{
	private Rigidbody body;

	public WheelCollider[] allWheels;

	public WheelCollider[] accWheels;

	public Vector3 COM;

	public float torque = 1000f;

	public float tiltAmount = 0.5f;

	public float drag = 0.1f;

	private void Start()
	{
		this.body = GetComponent<Rigidbody>();
	}

	private void FixedUpdate()
	{
		this.body.centerOfMass = this.COM;
		// Clears y and z spin every step, so the body can only rotate about x.
		this.body.angularVelocity = new Vector3(this.body.angularVelocity.x, 0f, 0f);
		float tilt = Input.GetAxisRaw("Horizontal") * this.tiltAmount;
		this.body.AddTorque(Vector3.right * tilt * Time.deltaTime);
		WheelCollider[] wheels = this.accWheels;
		for (int i = 0; i < wheels.Length; i++)
		{
			wheels[i].motorTorque = Input.GetAxisRaw("Vertical") * this.torque;
		}
		// For example, a speed of 10 gives sqrMagnitude 100, so the default 0.1 sets drag to 10.
		this.body.drag = this.body.velocity.sqrMagnitude * this.drag;
	}
}
