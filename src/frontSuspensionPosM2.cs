/*
 * Each frame, moves this object along its starting up direction by the change in the front wheel's
 * local y, so it follows the wheel's vertical travel.
 */
using UnityEngine;

public class frontSuspensionPosM2 : MonoBehaviour {

	public Transform frontWheel;
	private float lasty;
	private Vector3 startDir;

	void Start () {
		lasty = frontWheel.localPosition.y;
		startDir = this.transform.up;
	}

	void Update () {
		this.transform.localPosition = this.transform.localPosition + new Vector3(startDir.x, startDir.y, startDir.z) * (frontWheel.localPosition.y - lasty);
		lasty = frontWheel.localPosition.y;
	}
}
