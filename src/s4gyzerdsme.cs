using UnityEngine;

/// <summary>
/// The first collision drops the pipe, shows the particles and raises deger1, which s4grvskvvetdsm
/// reads.
/// </summary>
public class s4gyzerdsme : MonoBehaviour
{
    public GameObject boru1;
    public bool deger1;
    public GameObject prtc;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnCollisionEnter()
    {
        boru1.GetComponent<Rigidbody>().isKinematic = false;
        prtc.gameObject.SetActive(true);
        deger1 = true;
    }
}
