using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tracks the colliders currently inside the trigger, holding each one only once.
/// </summary>
public class denemeScript : MonoBehaviour 
{
	List <Collider> collidersInside = new List<Collider> ();
	void OnTriggerEnter(Collider other)
	{
		// The check stops a repeated enter event from adding a duplicate.
		if (!collidersInside.Contains(other))
		{
			collidersInside.Add (other);
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (collidersInside.Contains(other))
		{
			collidersInside.Remove (other);
		}
	}
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
