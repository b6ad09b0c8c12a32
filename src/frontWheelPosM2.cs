/*
 * Each frame, pins this object's local x and z to their starting values and leaves y free.
 */
using UnityEngine;

public class frontWheelPosM2 : MonoBehaviour {

	private Vector3 startPos;

	void Start () {
		startPos = this.transform.localPosition;
	}

	void Update () {
		this.transform.localPosition = new Vector3(startPos.x, this.transform.localPosition.y, startPos.z);
		
	}
}
