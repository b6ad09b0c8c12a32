/*
 * Reloads the current level in single-player or Photon mode, triggered by the R and T keys or by
 * Resstar and Yeniden. Start caches the level index and the "Single" setting, reuses a surviving
 * ZamanSay(Clone) or spawns zaman later, and starts wait. Shortly after load, wait places the
 * active motor and the main camera at the checkpoint child chosen by PlayerPrefs "Check".
 */
using UnityEngine;
using System.Collections;

public class RestartNew : Photon.MonoBehaviour {

    /// <summary>
    /// Set true only on the online paths of R and Resstar, not on those of T or Yeniden.
    /// </summary>
    public bool control;
    public Transform Motor;
    public Transform MotorAna;
    private int currentLevell;

    
    public GameObject RakipOlmicek;
    public GameObject BizOlecek;
    //get info whether player is single or online
    public int single;

    public Object zaman;
    public GameObject zamansay;

    public float ReklamdanZaman;
    public Transform Rekbek;

	void  Start () {		
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("moror"), LayerMask.NameToLayer ("moror"), true);
		currentLevell = Application.loadedLevel;	
		StartCoroutine(wait ());
        single = PlayerPrefs.GetInt("Single");
        // Finds an instance kept from the previous load by DontDestroyOnLoad, so a duplicate is
        // not spawned.
        zamansay = GameObject.Find("ZamanSay(Clone)");
        StartCoroutine(spawnZamanIfMissing());
    }


    IEnumerator spawnZamanIfMissing()
    {
        // If nothing was found after four seconds, a fresh zaman copy is created at the origin.
        yield return new WaitForSeconds(4f);
        if (zamansay == null)
        {

            zamansay = (GameObject)Instantiate(zaman, Vector3.zero, Quaternion.identity);

        }
    }


    #region Update_in
    void Update () {

        //Restart
        //Geberkis restart
        if (Input.GetKeyDown(KeyCode.R))
        {
            //add +1 to the death count
            PlayerPrefs.SetInt ("OlmeSayisi", PlayerPrefs.GetInt ("OlmeSayisi") + 1);

            // Kept alive across the reload so that the next Start finds it by its clone name.
            DontDestroyOnLoad(zamansay);


            //if player playing single
            if (single == 1)
            {
                Application.LoadLevel (currentLevell);
            }
            //if player playing online
            else
            {		
                control = true;
                //delete explosion object after die
                PhotonNetwork.Destroy (BizOlecek.gameObject);
                DontDestroyOnLoad(RakipOlmicek.gameObject);
                PhotonNetwork.LoadLevel (currentLevell);
            }
        }

        //Start over from the beginning
        if (Input.GetKeyDown(KeyCode.T)) {

            //if player playing single
            if (single==1) {
                //yenden kezdés

                PlayerPrefs.SetInt ("Check", 0);
                // Because Check was reset to 0, wait places the motor at child 0 after the reload;
                // unlike R, this path does not raise OlmeSayisi or keep zamansay.
                Application.LoadLevel (currentLevell);
            } 
            //if player playing online
            else {
                //Yenden kezdés
                PlayerPrefs.SetInt ("Check", 0);
                PhotonNetwork.Destroy (BizOlecek.gameObject);
                DontDestroyOnLoad(RakipOlmicek.gameObject);
                PhotonNetwork.LoadLevel (Application.loadedLevel);

            }
        }

    }
    #endregion

	/// <summary>
	/// Loops over exactly six children of MotorAna, and the last active one wins; with children 2
	/// and 4 active, Motor becomes child 4. If none is active, Motor keeps its Inspector value.
	/// </summary>
	IEnumerator wait(){
		yield return new WaitForSeconds(.1f);

		for(int i=0; i < 6; i++)		
			if (MotorAna.transform.GetChild(i).gameObject.GetActive())
				Motor = MotorAna.transform.GetChild(i);

        //Teleports if there is a motor
        if (Motor!=null){
		    // Target is the checkpoint position plus its BoxCollider centre: (10,0,5) with centre
		    // (0,1,0) gives (10,1,5).
		    Motor.transform.position = new Vector3 (
			    transform.GetChild (PlayerPrefs.GetInt ("Check")).transform.position.x+transform.GetChild (PlayerPrefs.GetInt ("Check")).GetComponent<BoxCollider>().center.x,	
				transform.GetChild (PlayerPrefs.GetInt ("Check")).transform.position.y+transform.GetChild (PlayerPrefs.GetInt ("Check")).GetComponent<BoxCollider>().center.y,
				transform.GetChild (PlayerPrefs.GetInt ("Check")).transform.position.z+transform.GetChild (PlayerPrefs.GetInt ("Check")).GetComponent<BoxCollider>().center.z);
        }

		// Runs even when Motor is null, and it uses no collider offset.
		Camera.main.transform.position = transform.GetChild (PlayerPrefs.GetInt ("Check")).transform.position;

	}


    public void Resstar() {
        DontDestroyOnLoad(zamansay);
        if (single == 1)
        {
            // In single mode it reloads and counts only while Rekbek is inactive; otherwise only
            // zamansay is persisted.
            if (!Rekbek.gameObject.GetActive())
            {
                PlayerPrefs.SetInt ("OlmeSayisi", PlayerPrefs.GetInt ("OlmeSayisi") + 1);
                Application.LoadLevel (currentLevell);
            }
        }
        else
        {
            PlayerPrefs.SetInt ("OlmeSayisi", PlayerPrefs.GetInt ("OlmeSayisi") + 1);
            control = true;
            PhotonNetwork.Destroy(BizOlecek.gameObject);
            DontDestroyOnLoad(RakipOlmicek.gameObject);
            PhotonNetwork.LoadLevel(currentLevell);
        }



    }

	public void Yeniden(){
      
        // The single-player branch also clears SonOlum, basladi, OlmeSayisi and the genel counter
        // before returning to checkpoint 0.
        if (single == 1) {
       		PlayerPrefs.SetFloat("SonOlum",0);
       		PlayerPrefs.SetInt("basladi",0);
       		PlayerPrefs.SetInt("OlmeSayisi",0);
            if(GameObject.Find("ZamanSay(Clone)")!=null)
          		{GameObject.Find("ZamanSay(Clone)").GetComponent<zaman>().genel=0;}
			PlayerPrefs.SetInt ("Check", 0);
			Application.LoadLevel (currentLevell);
		} else {
			PlayerPrefs.SetInt ("Check", 0);
			PhotonNetwork.Destroy(BizOlecek.gameObject);
            DontDestroyOnLoad(RakipOlmicek.gameObject);
            PhotonNetwork.LoadLevel(Application.loadedLevel);
		}
	}
}
