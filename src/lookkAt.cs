using UnityEngine;

public class lookkAt : MonoBehaviour {
    public Transform LookTarget;
    private Vector3 eski;
    private Vector3 gec;
	// Use this for initialization
	void Start () {
        eski = transform.eulerAngles;

	}
	
	// Update is called once per frame
	void Update () {
        // Only follows while Body's z angle is in (0, 90); Unity reports euler angles in 0 to 360,
        // so leaning the other way reads near 360 and is skipped.
        if (GameObject.Find("Body").transform.rotation.eulerAngles.z>0)
        {
            if (GameObject.Find("Body").transform.rotation.eulerAngles.z < 90)
            {
                // Lerp clamps, so the look point is the target itself.
                gec = Vector3.Lerp(transform.position, LookTarget.position, Time.deltaTime * 50000);

                transform.LookAt(gec);

                // Yaw stays locked to the starting value; only pitch and roll follow.
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, eski.y, transform.eulerAngles.z);

            }
        }
        
	}
}
