using UnityEngine;

public class a3kureTetikleme : MonoBehaviour {
    public GameObject asd;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    private void OnCollisionEnter()
    {
    }
}
