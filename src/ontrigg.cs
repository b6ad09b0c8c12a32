/*
 * On any trigger entry, hides every Engeller obstacle and turns off its box collider, then turns
 * on the box colliders of AcilacakEngeller.
 */
using UnityEngine;

public class ontrigg : MonoBehaviour {
	public Transform[] Engeller;
	public Transform[] AcilacakEngeller;

	void Start () {
		
	}
	
	//Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter()
	{
		for (int i=0; i<Engeller.Length; i++) 
		{
			Engeller[i].GetComponent<BoxCollider>().enabled = false;
			Engeller[i].GetComponent<MeshRenderer>().enabled = false;

		}
		for (int i=0; i<AcilacakEngeller.Length; i++)
		{
			AcilacakEngeller[i].GetComponent<BoxCollider>().enabled = true;
		}
	}
}
