using UnityEngine;

public class elnodor2_tren : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	    void OnTriggerEnter(Collider coll)
    {
        // Each entry moves a deltaTime fraction of a 10-unit step, e.g. about 0.17 units at 60
        // fps.
        transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x + 10, transform.position.y, transform.position.z), Time.deltaTime);
    }
}
