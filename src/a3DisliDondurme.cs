using UnityEngine;

/// <summary>
/// Gear spins about Z once a3DislilerTetikleme or its own trigger sets tetik.
/// </summary>
public class a3DisliDondurme : MonoBehaviour {
    public bool tetik = false;
    public Vector3 asd;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (tetik == true)
        {
            asd = transform.localEulerAngles;
            asd.z -= 5;
            // Lerping 5 degrees ahead at 13*deltaTime spins about 65 degrees per second.
            transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, asd, 13 * Time.deltaTime);
        }
	}
    void OnTriggerEnter()
    {
        tetik = true;
    }

}
