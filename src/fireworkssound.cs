using UnityEngine;
using System.Collections;

public class fireworkssound : MonoBehaviour {

	// Use this for initialization
	void Awake ()
    {
        StartCoroutine(stat());
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	    /// <summary>
	    /// Plays the clip every 1.5 seconds; Play restarts it if it is still sounding.
	    /// </summary>
	    IEnumerator stat()
    {
        yield return new WaitForSeconds(1.5f);

        transform.GetComponent<AudioSource>().Play();

        StartCoroutine(stat());
    }
}
