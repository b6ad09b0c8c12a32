/*
 * Synchronises this object's position and rotation over Photon: the owner sends its transform, and
 * other clients snap to the last received values every frame.
 */
using UnityEngine;

public class phonn : Photon.MonoBehaviour 
{
	private Vector3 correctPlayerPos = Vector3.zero;
	private Quaternion correctPlayerRot = Quaternion.identity;
	void Start () {
	
	}
	
	//Update is called once per frame
	void Update () {
		if (!this.photonView.isMine)
		{
			this.transform.position = this.correctPlayerPos;
			this.transform.rotation = this.correctPlayerRot;
		}
	}
	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		if (stream.isWriting)
		{
			stream.SendNext(this.transform.position);
			stream.SendNext(this.transform.rotation);
		}
		else
		{
			// Reads must match the write order above, position first and then rotation, or the
			// casts will fail.
			this.correctPlayerPos = (Vector3)stream.ReceiveNext();
			this.correctPlayerRot = (Quaternion)stream.ReceiveNext();
		}
	}
}
