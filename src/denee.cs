using UnityEngine;
using System.Collections;

/// <summary>
/// Loads scene index 1 two seconds after this object starts.
/// </summary>
public class denee : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		StartCoroutine ("wait");

	}
	IEnumerator wait()
	{
		yield return new WaitForSeconds (2);
		Application.LoadLevel (1);

	}
	// Update is called once per frame
	void Update () 
	{
		
	}

}
