using UnityEngine;




public class S1PotaCarpma : MonoBehaviour {
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Any collision turns on physics, so the object falls under gravity.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<Rigidbody>().useGravity = true;

    }
}
