using UnityEngine;

public class zenvotro : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	/// <summary>
	/// Turns off the constant force on any object tagged "Cylindir" that enters.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.transform.tag == "Cylindir")
		{
			col.GetComponent<ConstantForce> ().enabled = false;
		}
	}
}
