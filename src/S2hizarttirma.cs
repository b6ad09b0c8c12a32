using UnityEngine;

/// <summary>
/// After the first trigger entry, sets the bike speed to 140 on every frame from then on, so
/// nothing else can lower it.
/// </summary>
public class S2hizarttirma : MonoBehaviour
{
    public GameObject motor;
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
            // motor must carry a Motor1.
            motor.GetComponent<Motor1>().speed = 140;
        }
    }
    void OnTriggerEnter()
    {
        asd = 1;
    }
}
