using UnityEngine;

/// <summary>
/// Any collision drops this body and the first 17 children of kizaklar.
/// </summary>
public class S3kizakdusurme : MonoBehaviour
{
    public GameObject kizaklar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnCollisionEnter(Collision tetik)
    {
        GetComponent<Rigidbody>().useGravity = true;
        // kizaklar must have at least 17 children with Rigidbodies. The code runs again on every
        // hit.
        for (int i = 0; i < 17; i++)
        {
            kizaklar.transform.GetChild(i).GetComponent<Rigidbody>().isKinematic =false;
            kizaklar.transform.GetChild(i).GetComponent<Rigidbody>().useGravity =true;

        }
    }
}
