/*
 * Shows the chosen chassis, rim and outfit on a bike object that holds many hidden variants. The
 * indices come from the saved choices in single player or on the owning client. Other clients use
 * values received through OnPhotonSerializeView, which IsValidSelection checks first. Each chassis
 * is a child of this object, and its children 4 and 5 each hold one rim variant per index. A
 * renderer under child 7 takes mat at the outfit index. In multiplayer, Update reapplies this
 * every frame; in single player only Start does.
 */
using UnityEngine;

public class motorsec : Photon.MonoBehaviour {
	private Transform Motor;
	public Material[] mat ;
	private int chassisIndex;
	private int Teker;
	private int Adam;
	/// <summary>
	/// 0 selects the multiplayer path; any other value takes the single-player path. It is read
	/// once in Start.
	/// </summary>
	public int single;
	
	// Use this for initialization
	void Start () {
		single = PlayerPrefs.GetInt ("Single");
		
		if (single == 0) {
			if (photonView.isMine) {
				chassisIndex = PlayerPrefs.GetInt ("SecilenChassis");
				Teker = PlayerPrefs.GetInt ("SecilenRims");
				Adam = PlayerPrefs.GetInt ("SecilenClothes");
				
				
				
				transform.GetChild (PlayerPrefs.GetInt ("SecilenChassis")).gameObject.SetActive (true);
				Motor = transform.GetChild (PlayerPrefs.GetInt ("SecilenChassis"));
				
				
				Motor.GetChild (4).GetChild (PlayerPrefs.GetInt ("SecilenRims")).gameObject.SetActive (true);
				Motor.GetChild (5).GetChild (PlayerPrefs.GetInt ("SecilenRims")).gameObject.SetActive (true);
				Motor.GetChild (7).GetChild (7).GetChild (0).GetChild (0).GetChild (1).GetComponent<Renderer> ().material = mat [PlayerPrefs.GetInt ("SecilenClothes")];
			} else {
				
				// At Start a remote bike still holds the default indices 0, so it shows the first
				// variants until Update applies received ones.
				transform.GetChild (chassisIndex).gameObject.SetActive (true);
				Motor = transform.GetChild (chassisIndex);
				
				
				Motor.GetChild (4).GetChild (Teker).gameObject.SetActive (true);
				Motor.GetChild (5).GetChild (Teker).gameObject.SetActive (true);
				Motor.GetChild (7).GetChild (7).GetChild (0).GetChild (0).GetChild (1).GetComponent<Renderer> ().material = mat [Adam];
			}
		} else {
			transform.GetChild (PlayerPrefs.GetInt ("SecilenChassis")).gameObject.SetActive (true);
			Motor = transform.GetChild (PlayerPrefs.GetInt ("SecilenChassis"));
			
			
			Motor.GetChild (4).GetChild (PlayerPrefs.GetInt ("SecilenRims")).gameObject.SetActive (true);
			Motor.GetChild (5).GetChild (PlayerPrefs.GetInt ("SecilenRims")).gameObject.SetActive (true);
			Motor.GetChild (7).GetChild (7).GetChild (0).GetChild (0).GetChild (1).GetComponent<Renderer> ().material = mat [PlayerPrefs.GetInt ("SecilenClothes")];
		}
	}
	
	
	void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info)
	{
		// The owner sends three ints, and readers take them back in the same order.
		if(stream.isWriting)
		{
			stream.SendNext (chassisIndex);
			stream.SendNext (Teker);
			stream.SendNext (Adam);
		}
		else
		{
			
			int chassis = (int)stream.ReceiveNext ();
			int rims = (int)stream.ReceiveNext ();
			int clothes = (int)stream.ReceiveNext ();
			// Received values are kept only if they index existing children and materials, so
			// out-of-range data leaves the last accepted selection in place.
			if (IsValidSelection (chassis, rims, clothes)) {
				chassisIndex = chassis;
				Teker = rims;
				Adam = clothes;
			}
		}
	}

	/// <summary>
	/// Requires chassis to be a valid child index, that chassis to have more than five children so
	/// children 4 and 5 exist, the rim index to fit both rim groups, and the outfit index to fall
	/// within mat.
	/// </summary>
	private bool IsValidSelection (int chassis, int rims, int clothes)
	{
		if (chassis < 0 || chassis >= transform.childCount)
			return false;
		Transform bike = transform.GetChild (chassis);
		if (bike.childCount <= 5)
			return false;
		if (rims < 0 || rims >= bike.GetChild (4).childCount || rims >= bike.GetChild (5).childCount)
			return false;
		return mat != null && clothes >= 0 && clothes < mat.Length;
	}
	// Hides every chassis but chassisIndex, then every rim but Teker on that chassis.
	private void HideOtherSelections ()
	{
		for (int i = 0; i < transform.childCount; i++) {
			if (i != chassisIndex) {
				transform.GetChild (i).gameObject.SetActive (false);
			}
		}
		// Motor is reassigned here so the rim loop works on the selected chassis.
		Motor = transform.GetChild (chassisIndex);
		// Clears the other rims on the new chassis before lighting the chosen one.
		for (int i = 0; i < Motor.GetChild(4).childCount; i++) {
			if (i != Teker) {
				Motor.GetChild (4).GetChild (i).gameObject.SetActive (false);
				Motor.GetChild (5).GetChild (i).gameObject.SetActive (false);
			}
		}
	}
	void Update () {
		if (single == 0) {
			if (photonView.isMine) {
				// The owner refreshes its own fields too, so OnPhotonSerializeView sends the
				// current choice.
				chassisIndex = PlayerPrefs.GetInt ("SecilenChassis");
				Teker = PlayerPrefs.GetInt ("SecilenRims");
				Adam = PlayerPrefs.GetInt ("SecilenClothes");
				
				
				
				// Re-read each frame so a change in the garage shows immediately on the owner's
				// bike. Every other chassis and rim is hidden first, as on remote bikes.
				HideOtherSelections ();
				transform.GetChild (PlayerPrefs.GetInt ("SecilenChassis")).gameObject.SetActive (true);
				Motor = transform.GetChild (PlayerPrefs.GetInt ("SecilenChassis"));
				
				
				Motor.GetChild (4).GetChild (PlayerPrefs.GetInt ("SecilenRims")).gameObject.SetActive (true);
				Motor.GetChild (5).GetChild (PlayerPrefs.GetInt ("SecilenRims")).gameObject.SetActive (true);
				Motor.GetChild (7).GetChild (7).GetChild (0).GetChild (0).GetChild (1).GetComponent<Renderer> ().material = mat [PlayerPrefs.GetInt ("SecilenClothes")];
			} else {
				// Uses the last values accepted from the stream.
				HideOtherSelections ();
				
				
				
				transform.GetChild (chassisIndex).gameObject.SetActive (true);
				Motor = transform.GetChild (chassisIndex);
				
				
				Motor.GetChild (4).GetChild (Teker).gameObject.SetActive (true);
				Motor.GetChild (5).GetChild (Teker).gameObject.SetActive (true);
				Motor.GetChild (7).GetChild (7).GetChild (0).GetChild (0).GetChild (1).GetComponent<Renderer> ().material = mat [Adam];
			}
		} else {
		}
	}
}
