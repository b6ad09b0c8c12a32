using UnityEngine;
using UnityEngine.UI;

public class olmesayisi : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Shows the stored death count once at start; it does not refresh while the scene runs.
		transform.GetComponent<Text>().text=PlayerPrefs.GetInt("OlmeSayisi").ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
