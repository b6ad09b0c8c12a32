using UnityEngine;

public class musiic : MonoBehaviour {
	public Transform Music;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// The audio source follows the active state of the Music object each frame, so toggling it
		// mutes or resumes playback.
		if (Music.gameObject.GetActive ()) {
			transform.GetComponent<AudioSource> ().enabled = true;
		} else {
			transform.GetComponent<AudioSource> ().enabled = false;	
		}
	}
}
