using UnityEngine;

/// <summary>
/// Keeps rolling the object about its local z axis toward 10 degrees past its current angle each
/// frame.
/// </summary>
public class emredeneme : MonoBehaviour {
	Animator anim;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.localEulerAngles = Vector3.Lerp (transform.localEulerAngles, new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, transform.localEulerAngles.z + 10), 10 * Time.deltaTime);
	}
}
