using UnityEngine;

/// <summary>
/// Receives trigger entries but does nothing with them.
/// </summary>
public class finiss : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}





    void OnTriggerEnter(Collider coll)
    {
    }
}
