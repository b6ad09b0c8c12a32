using UnityEngine;

/// <summary>
/// Frees all rigidbody constraints on first collision so the object can tumble.
/// </summary>
public class a3carpisma : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter() {
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
    }
}
