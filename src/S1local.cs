using UnityEngine;
using UnityEngine.UI;

public class S1local : MonoBehaviour
{
    public GameObject kasa;
    public float deger;
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void FixedUpdate()
    {


        // Local positions, so both should share a parent. Example: kasa at (1,2,3), deger 0.5
        // gives (1,2,3.5).
        transform.localPosition = (kasa.transform.localPosition + new Vector3(0, 0, deger));

    }
}
