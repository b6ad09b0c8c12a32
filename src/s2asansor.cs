using UnityEngine;

public class s2asansor : MonoBehaviour {

    bool deger;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if(deger)
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, 70, transform.position.z), 1 * Time.deltaTime);
        }
	}

    /// <summary>
    /// Any trigger entry starts the lift. It rises 1 unit/s until y is 70, and deger is never
    /// cleared.
    /// </summary>
    void OnTriggerEnter()
    {
        deger = true;
    }
}
