using UnityEngine;

public class iptal : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider coll)
    {
        // Freezes an object named exactly "kartopu" in place; it must have a Rigidbody.
        if (coll.transform.name == "kartopu")
        {
            coll.GetComponent<Rigidbody>().useGravity = false;
            coll.GetComponent<Rigidbody>().isKinematic = true;
        }
    }
}
