using UnityEngine;

/// <summary>
/// Turns 2 degrees per frame, so speed depends on frame rate.
/// </summary>
public class a3DisliDondurme3 : MonoBehaviour {
    public Vector3 asd;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        asd = transform.localEulerAngles;
       asd.z += 2;
        transform.localEulerAngles = asd;
    }
}
