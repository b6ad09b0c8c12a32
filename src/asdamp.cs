using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class asdamp : MonoBehaviour
{
    Vector3 tahta;
    float zaman;
    public bool tut;
    public float yukariy;
    public float asagiy;     
    public GameObject alet;
   
    
    Vector3 zar;
   
    void Start()
    {           
           
     
    }
    // Update is called once per frame
    void Update()
    {
        zaman = Time.deltaTime;
        // While tut stays true, every frame relaunches alet upward at 16 units per second and
        // starts another freezeAfterLaunch coroutine, so several can overlap until the first
        // clears tut 0.4 s later.
        if (tut)
        {
            alet.GetComponent<Rigidbody>().isKinematic = false;
            alet.GetComponent<Rigidbody>().velocity = new Vector3(0, 16, 0);
          StartCoroutine(freezeAfterLaunch());
          
        }
    }
    /// <summary>
    /// Any collision arms the launch, including repeated ones.
    /// </summary>
    void OnCollisionEnter() {
        tut = true;
        print("tekrar tekrar tekrar");
    }
    /// <summary>
    /// Launch, then freeze after 0.4 s, release after another 0.8 s, then push down at 3 units per
    /// second and freeze again within the same step.
    /// </summary>
    IEnumerator freezeAfterLaunch() { 
    yield return new WaitForSeconds(0.4f);
    tut = false;
    alet.GetComponent<Rigidbody>().isKinematic = true;
    yield return new WaitForSeconds(0.8f);
    alet.GetComponent<Rigidbody>().isKinematic = false;
    zar = Vector3.MoveTowards(transform.position, new Vector3(0, 242, 0), 0.09f * zaman);
    alet.GetComponent<Rigidbody>().velocity = new Vector3(0, -3, 0);
    alet.GetComponent<Rigidbody>().isKinematic = true; 

    }

}
