/*
 * Each physics step, sets this object's local position to Kasa's, shifted by deger on x.
 */
using UnityEngine;

public class local : MonoBehaviour {
    public float deger;
	// Use this for initialization
	void Start () {
	
	}
	
    void FixedUpdate()
    {
        transform.localPosition = GameObject.Find("Kasa").transform.localPosition + new Vector3(deger, 0, 0);

	}
}
