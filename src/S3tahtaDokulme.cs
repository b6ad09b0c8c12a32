using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Releases the plank to physics 0.5 s after each collision. Repeated hits only start more waits
/// that set the same value.
/// </summary>
public class S3tahtaDokulme : MonoBehaviour
{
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

        StartCoroutine("bekleme");
    }

    public IEnumerator bekleme()
    {

        yield return new WaitForSeconds(0.5f);
        GetComponent<Rigidbody>().isKinematic = false;
        
        
    }
}
