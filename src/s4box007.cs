using UnityEngine;

/// <summary>
/// Only a "Teker"-tagged wheel frees the box. Other bodies leave it kinematic.
/// </summary>
public class s4box007 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "Teker")
        {
            GetComponent<Rigidbody>().isKinematic = false; 
        }
    }
}
