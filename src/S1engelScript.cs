using UnityEngine;

public class S1engelScript : MonoBehaviour
{
    public int asd;
    Vector3 currentAngle;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (asd == 1)
        {
            
            // Steps at most 40 degrees per second, so x going from 0 to 90 takes about 2.25
            // seconds.
            currentAngle = Vector3.MoveTowards(transform.GetChild(1).transform.localEulerAngles, new Vector3(90f, currentAngle.y, currentAngle.z), 40f * Time.deltaTime);
            transform.GetChild(1).transform.localEulerAngles = currentAngle;
            
        }
    }
    /// <summary>
    /// Any collider entering starts the swing; nothing ever resets the flag.
    /// </summary>
    void OnTriggerEnter()
    {
		

            asd = 1;
    }
}
