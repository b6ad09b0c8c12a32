using UnityEngine;

public class h1kapat : MonoBehaviour {

	// Use this for initialization
    public GameObject dgme1;
    public GameObject arkateker;


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Disables dgme1's capsule collider once arkateker hits. Nothing here turns it back on.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject == arkateker)
        {
            dgme1.gameObject.GetComponent<CapsuleCollider>().enabled = false;
        }
    }
}
