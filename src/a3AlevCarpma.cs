using UnityEngine;



/// <summary>
/// Flame: any bike or rider contact kills the rider.
/// </summary>
public class a3AlevCarpma : MonoBehaviour {
    public GameObject motor;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "motor" || col.tag == "Adam")
        {
           // Finds the hips object by name each hit; it must exist in the scene with onCollision.
           GameObject.Find("mixamorig:Hips").GetComponent<onCollision>().Olme();
        }
    }
    
}
