using UnityEngine;
public class aynipos : Photon.MonoBehaviour
{
    Vector3 eskipos;
    // Use this for initialization
    void Start()
    {
        eskipos = transform.localPosition;

    }

    // Update is called once per frame
    void Update()
    {
        // Copies owned by other players are pinned every frame to the local position they started
        // with.
        if (!photonView.isMine)
        {
            transform.localPosition = eskipos;
        }

    }
}
