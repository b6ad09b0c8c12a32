using UnityEngine;

/// <summary>
/// Marks the checkpoint as reached by storing 1 under the "Check" key in PlayerPrefs on any
/// collision.
/// </summary>
public class checkpoint2 : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnCollisionEnter()
	{
		// Any body touching this object sets the flag, and nothing here ever clears it.
		PlayerPrefs.SetInt("Check",1);
	}
}
