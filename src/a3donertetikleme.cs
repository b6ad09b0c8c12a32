using UnityEngine;


/// <summary>
/// Latch flag read by a3DubaDondurme; once set it stays set.
/// </summary>
public class a3donertetikleme : MonoBehaviour {
    public bool tetikleme = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter()
    {
        tetikleme = true;
    }
    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawSphere(transform.position, 1);
    }
}
