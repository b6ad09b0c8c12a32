using UnityEngine;

public class kopruEngelScript : MonoBehaviour {
    public GameObject ust;
    public GameObject part;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any collision at all drops the upper piece and shows the part; it fires again on each later
    /// hit.
    /// </summary>
    void OnCollisionEnter()
    {
        ust.GetComponent<Rigidbody>().useGravity = true;
        part.SetActive(true);
    }
}
