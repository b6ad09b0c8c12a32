using UnityEngine;

public class ilkbas : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        // Shows child 0 only if Start runs while Time.time is still 0.
        if (Time.time == 0)
        {
            transform.GetChild(0).gameObject.SetActive(true);
           
        }
        

    }

    // Update is called once per frame
    void Update()
    {

    }

}
