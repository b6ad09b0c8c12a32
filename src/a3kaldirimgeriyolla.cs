using UnityEngine;

/// <summary>
/// The trigger handler does nothing, so entering has no effect.
/// </summary>
public class a3kaldirimgeriyolla : MonoBehaviour {

    public GameObject kaldirim2ci;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    private void OnTriggerEnter()
    {
    }
}
