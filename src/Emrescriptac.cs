using UnityEngine;

/// <summary>
/// Starts the emredeneme spin on the target when anything enters this trigger.
/// </summary>
public class emrescriptac : MonoBehaviour {
	public Transform BrivalixScripti;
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
		BrivalixScripti.GetComponent<emredeneme> ().enabled = true;
	}
}
