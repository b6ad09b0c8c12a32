using UnityEngine;

public class salincak2script : MonoBehaviour {

    public int asd;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if(asd == 1)
        {
        }
	}

    /// <summary>
    /// Any trigger entry sets asd to 1; nothing here resets it.
    /// </summary>
    void OnTriggerEnter()
    {
        asd = 1;
    }
}
