using UnityEngine;

/// <summary>
/// Display data for one item; Money must be an integer string because purchases parse it.
/// </summary>
public class MotorOzellik : MonoBehaviour {

	public string Adi;
	public string CC;
	public string Money;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
