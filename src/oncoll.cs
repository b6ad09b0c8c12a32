/*
 * Switches a shared physics material between very high friction (5000) and near-zero friction
 * (0.1), depending on whether this object is in contact with anything tagged Teker.
 */
using UnityEngine;
public class oncoll : MonoBehaviour {
	public PhysicMaterial physicmat;
	bool arka;
	bool on;
	bool buz;
	void Start () {
		physicmat.dynamicFriction = 5000f;
		physicmat.staticFriction = 5000f;
	}
	
	//Update is called once per frame
	void Update () {
	
	}
	void OnCollisionStay(Collision col){
		if(col.transform.tag == "Teker"){
			arka = true;
			buz = true;
		}
		if(col.transform.tag == "Teker"){
			on = true;
		}
		if(arka == true || on == true){
			physicmat.dynamicFriction = 0.1f ;
			physicmat.staticFriction = 0.1f;
		}
	}
	void OnCollisionExit (Collision col){
		if(col.transform.tag == "Teker"){
			arka = false;
			buz = false;
		}
		if(col.transform.tag == "Teker"){
			on = false;
		}
		// Both tag checks above test the same tag, so arka and on clear together; high friction
		// returns as soon as one Teker contact ends.
		if(arka == false && on == false){
			physicmat.dynamicFriction = 5000f ;
			physicmat.staticFriction = 5000f;
		}
	}
}
