using UnityEngine;

/// <summary>
/// After any trigger entry, turns slowly toward a yaw of 90 degrees.
/// </summary>
public class donn : MonoBehaviour {
	public bool once;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (once)
		{
			// The factor 0.1 times deltaTime makes the approach very slow, about 0.17 percent per
			// frame at 60 fps.
			transform.eulerAngles = Vector3.Lerp (transform.eulerAngles, 
				new Vector3 (transform.eulerAngles.x, 90, transform.eulerAngles.z), 0.1f * Time.deltaTime);
		}
	}
	void OnTriggerEnter()
	{
		once = true;
	}
}
