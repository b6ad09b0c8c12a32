using UnityEngine;

public class effectedObj : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	/// <summary>
	/// Receives trigger entries but does nothing with them.
	/// </summary>
	void OnTriggerEnter(){
	}
}
