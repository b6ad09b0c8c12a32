using UnityEngine;

/// <summary>
/// After the first trigger entry, holds the bike speed at 50 on every frame. If S2hizarttirma is
/// also active, the two scripts overwrite each other's value.
/// </summary>
public class S2hizdusurme : MonoBehaviour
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
        if (asd == 1)
        {
            motor.GetComponent<Motor1>().speed = 50;
        }
    }
    void OnTriggerEnter()
    {
        asd = 1;
    }
}
