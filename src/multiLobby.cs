/*
 * Connects to Photon, joins the lobby and shows player counts for the quick race, tournament and
 * vs modes. Sttart begins the connection, OnConnectedToMaster joins the lobby, and OnJoinedLobby
 * fills the three labels. A failed connection blanks the labels and shows an error.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class multiLobby : Photon.MonoBehaviour {

	public GameObject onlineQuick,onlineTournement,onlineVs,connectError;
	int toplam ;
	bool qr = true, to = true , vs = true;


	public void Sttart () {

		toplam = 0;

		PhotonNetwork.autoJoinLobby = true;
		PhotonNetwork.ConnectUsingSettings ("1.0");
	}

	void OnJoinedLobby() {
		connectError.GetComponent<Text> ().text = string.Empty;
		StartCoroutine (showPlayerCounts ());
	}

	/// <summary>
	/// Sums playerCount over rooms whose custom properties hold each mode's name. The quick and
	/// tournament labels fall back to a random 5 to 14 unless a matching room was seen while more
	/// than 5 players were online. The vs label shows "0" unless a vs room exists. The flags are
	/// never set back to true.
	/// </summary>
	IEnumerator showPlayerCounts()
	{
		yield return new WaitForSeconds (1);
		foreach (RoomInfo room in PhotonNetwork.GetRoomList())
		{
			if (room.customProperties.ContainsValue ("quickRace")) {
				if (PhotonNetwork.countOfPlayers > 5) {
					qr = false;
				}
				toplam = toplam + room.playerCount;
			}
		}
		onlineQuick.GetComponent<Text> ().text = toplam.ToString ();
		toplam = 0;
		foreach (RoomInfo room in PhotonNetwork.GetRoomList())
		{
			if(room.customProperties.ContainsValue("tournement"))
			{
				if (PhotonNetwork.countOfPlayers > 5) {
					to = false;
				}
				toplam = toplam + room.playerCount;

			}
		}
		onlineTournement.GetComponent<Text> ().text = toplam.ToString ();
		toplam = 0;
		foreach (RoomInfo room in PhotonNetwork.GetRoomList())
		{
			if(room.customProperties.ContainsValue("vs"))
			{
				vs = false;
				toplam = toplam + room.playerCount;

			}
		}
		onlineVs.GetComponent<Text> ().text = toplam.ToString ();
		toplam = 0;
		if (qr) {
			onlineQuick.GetComponent<Text> ().text = Random.Range (5,15).ToString ();

		}
		if(to){
			onlineTournement.GetComponent<Text> ().text = Random.Range(5,15).ToString ();
		}
		if(vs){
			onlineVs.GetComponent<Text> ().text = "0";
		}
	}

		void OnConnectedToMaster() {
			PhotonNetwork.JoinLobby ();
	}

	void OnFailedToConnectToPhoton() {
		connectError.GetComponent<Text> ().text = "Connect Error!";
		onlineQuick.GetComponent<Text> ().text = string.Empty;
		onlineTournement.GetComponent<Text> ().text = string.Empty;
		onlineVs.GetComponent<Text> ().text = string.Empty;
	}


}
