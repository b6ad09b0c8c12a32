using UnityEngine;



/// <summary>
/// While the a4borutetikbasla trigger is set, spins about local Y at 50 degrees per second.
/// </summary>
public class a4BoruDondurme : MonoBehaviour
{

    public Vector3 asd;


    public bool zenvotro;

    public bool deger1;
    public GameObject tetikleyici;



    // Use this for initialization
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        if (this.tetikleyici.GetComponent<a4borutetikbasla>().degerler1)
        {

            this.asd = transform.localEulerAngles;
            // zenvotro picks the direction, positive or negative.
            if (this.zenvotro)
            {
                this.asd.y += 50 * Time.deltaTime;


            }
            else
            {
                this.asd.y -= 50 * Time.deltaTime;

            }
            transform.localEulerAngles = this.asd;


        }
    }
}
