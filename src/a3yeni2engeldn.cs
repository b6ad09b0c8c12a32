using UnityEngine;

/// <summary>
/// Holds local Z rotation at 0.4 degrees every frame, leaving X and Y free.
/// </summary>
public class a3yeni2engeldn : MonoBehaviour {

    public Vector3 donmek;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        donmek = transform.localEulerAngles;
        donmek.z = 0.4f;
        transform.localEulerAngles = donmek;
    }
}
