using UnityEngine;

/// <summary>
/// Brake button flag: bas sets it on press and cek clears it.
/// </summary>
public class fren : MonoBehaviour {
    public bool frenn;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void bas()
    {
        frenn = true;
    }

    public void cek()
    {
        frenn = false;
    }
}
