using UnityEngine;

/// <summary>
/// Turns 56 degrees per second about Z after entry.
/// </summary>
public class a3DisliDondurme2 : MonoBehaviour {
    public bool dondurdeger = false;
    public Vector3 asd;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (dondurdeger)
        {
            asd = transform.localEulerAngles;
            asd.z += (56 * Time.deltaTime);
            transform.localEulerAngles = asd;
        }
    }
     void OnTriggerEnter()
    {
        dondurdeger = true;
    }
}
