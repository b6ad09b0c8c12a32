using UnityEngine;

public class oncollisionZenvotro : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	//Update is called once per frame

	void Update () {
	}
	void OnCollisionEnter()
	{
		// Any collision hands the body over to physics, whatever it hit.
		transform.GetComponent<Rigidbody> ().useGravity = true;
		transform.GetComponent<Rigidbody> ().isKinematic = false;

	}
}
