using UnityEngine;

public class popupilkkez : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    
        // Shows the first-run popup until secim stores Popup as 1; unset reads 0.
        if (PlayerPrefs.GetInt("Popup") == 0)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}


}
