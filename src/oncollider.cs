/*
 * Releases Atilacak into the physics simulation after this object's trigger is first entered.
 */
using UnityEngine;

public class oncollider : MonoBehaviour {
	public Transform Obje;
	public Transform Atilacak;
	public GameObject cmr;
	private bool once;

	void Start () {
	
	}
	
	//Update is called once per frame
	void Update () {
		// once is never reset, so the -100 z force keeps being added every frame after the first
		// trigger.
		if (once == true) 
		{
			Atilacak.GetComponent<Rigidbody>().isKinematic = false;
			Atilacak.GetComponent<Rigidbody>().useGravity = true;
			Atilacak.GetComponent<Rigidbody>().AddForce(0,0,-100);
		}
	}
	void OnTriggerEnter()
	{
		once = true;
	}
}
