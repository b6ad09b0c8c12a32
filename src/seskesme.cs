using UnityEngine;

public class seskesme : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // SesiKapa 1 mutes everything; any other value, unset included, restores full volume.
        if (PlayerPrefs.GetInt("SesiKapa") == 1)
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
