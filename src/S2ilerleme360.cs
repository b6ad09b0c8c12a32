using UnityEngine;

/// <summary>
/// After the first collision, keeps setting once on the parent's ilerlee every frame.
/// </summary>
public class S2ilerleme360 : MonoBehaviour
{
    public int asd;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(asd==1)
        {
            // The parent must carry an ilerlee component.
            transform.parent.transform.GetComponent<ilerlee>().once = true;
        }
    }
    void OnCollisionEnter()
    {
        asd = 1;
    }
    void OnCollisionExit()
    {

    }
}
