using UnityEngine;

public class popupkontrol : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Restores the saved control choice: 1 marks child 1, and 0 (also the unset value) marks
        // child 0.
        if(PlayerPrefs.GetInt("HangiButton") == 1)
        {
            transform.GetChild(1).GetChild(1).GetComponent<UnityEngine.UI.Image>().enabled = true;
        }

        if(PlayerPrefs.GetInt("HangiButton") == 0)
        {
            transform.GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Image>().enabled = true;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
