using UnityEngine;

public class s1tekertak : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only colliders tagged Teker pass this check; other objects are ignored.
    /// </summary>
    void OnTriggerEnter(Collider cooll)
    {
        if(cooll.gameObject.tag == "Teker")
        {
        }
    }
}
