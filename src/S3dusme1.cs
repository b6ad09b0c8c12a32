using UnityEngine;

/// <summary>
/// The first time something leaves the trigger, it releases the first five children of grub1.
/// </summary>
public class S3dusme1 : MonoBehaviour
{
    public GameObject grub1;
    public bool asd = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerExit()
    {
        if (asd)
        {
            // grub1 needs at least five children, each with a Rigidbody.
            for (int i = 0; i < 5; i++)
            {
                grub1.transform.GetChild(i).gameObject.GetComponent<Rigidbody>().isKinematic = false; 
            }
            // asd becomes false here, so later exits do nothing.
            asd = !asd;
        }
    }
}
