using UnityEngine;

/// <summary>
/// Any trigger entry frees prop. campos is not used here.
/// </summary>
public class s4metaltetik : MonoBehaviour
{
    public Transform prop;
    public GameObject campos;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter()
    {
        prop.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        
        
    }
}
