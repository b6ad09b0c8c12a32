using UnityEngine;


/// <summary>
/// Records entry only; nothing reads the flag here.
/// </summary>
public class a3Hizlanma : MonoBehaviour {
    public int asd = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (asd == 1)
        {
            
        }
	}
    void OnTriggerEnter()
    {
        asd = 1;
    }
}
