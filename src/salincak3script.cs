using UnityEngine;

public class salincak3script : MonoBehaviour {

    public int asd;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Once triggered, the third child's Rigidbody falls under gravity and stays so.
        if(asd == 1)
        {
            transform.GetChild(2).GetComponent<Rigidbody>().useGravity = true;
        }
	}

    void OnTriggerEnter()
    {
        asd = 1;
    }

}
