using UnityEngine;

public class playerpre : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Marks the session as single player; reklammBekle reads Single after the advert.
        PlayerPrefs.SetInt("Single", 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
