using UnityEngine;
using System.Collections;


/// <summary>
/// Drops the parent body two seconds after any entry; each entry starts another delay.
/// </summary>
public class A3ontrigg : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
        void OnTriggerEnter(Collider col)
    {
        StartCoroutine(wait());
    }
        IEnumerator wait()
    {
        yield return new WaitForSeconds(2);
        transform.parent.GetComponent<Rigidbody>().isKinematic = false;
        transform.parent.GetComponent<Rigidbody>().useGravity = true;
    }
}
