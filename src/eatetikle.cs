using UnityEngine;

/// <summary>
/// While the flag is set, forces the first child's local rotation to the adol value.
/// </summary>
public class eatetikle : MonoBehaviour {
	public Vector3 adol;
	public bool deneyim;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (deneyim)
		{
			Vector3.MoveTowards (transform.GetChild (0).transform.localEulerAngles, 
				new Vector3 (61.90297f, adol.y, adol.z), 
				22);
			transform.GetChild (0).transform.localEulerAngles = adol;
		}
	}
}
