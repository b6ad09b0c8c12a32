using UnityEngine;

/// <summary>
/// Any collision sets kaydir to 1, which starts a3kaydirmakaldirim2 sliding.
/// </summary>
public class a3kaldirimkaydirma : MonoBehaviour {
    float zamann;
    public int kaydir = 0;
 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

    private void OnCollisionEnter() {

        kaydir = 1;
    }
}
