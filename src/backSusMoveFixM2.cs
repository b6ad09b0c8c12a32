/*
 * Tilts this object about its local z axis as the back wheel drifts from its starting local
 * position, taking the starting wheel-to-object distance as the adjacent side.
 */
using UnityEngine;

public class backSusMoveFixM2 : MonoBehaviour {

	public Transform backwheel;
	private Vector3 startPosBackWheel;
	private float hypotenuse;

	void Start () {
		hypotenuse = distanceBetweenTwoPoint (new Vector2 (backwheel.position.x,backwheel.position.y), new Vector2 (this.transform.position.x,this.transform.position.y));
		startPosBackWheel = backwheel.localPosition;
	}

	void Update () {
		float sinus = distanceBetweenTwoPoint (new Vector2 (startPosBackWheel.x,startPosBackWheel.y), new Vector2 (backwheel.localPosition.x,backwheel.localPosition.y));
		// Converts the arctangent from radians to degrees: a drift of 1 against a distance of 1
		// gives 45, applied as -45.
		float angle = 57.29578f * Mathf.Atan(sinus / hypotenuse);
		this.transform.localEulerAngles = new Vector3(this.transform.localEulerAngles.x, this.transform.localEulerAngles.y, -angle);
	}

	float distanceBetweenTwoPoint(Vector2 object1, Vector2 object2){
		return Mathf.Sqrt(Mathf.Pow(object1.y - object2.y, 2f) + Mathf.Pow(object1.x - object2.x, 2f));
	}
}
