using UnityEngine;

public class lookkk : MonoBehaviour {
    public Transform Target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns to face Target every frame; Target must be assigned.
        transform.LookAt(Target.position);
	
	}
}
