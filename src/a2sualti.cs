using UnityEngine;

/// <summary>
/// No behaviour; it only marks an object.
/// </summary>
public class a2sualti : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
