using UnityEngine;

public class S1engelScript3 : MonoBehaviour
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
            
            // Index 1 requires at least two children. At 69 degrees per second, 0 to 90 takes
            // about 1.3 seconds.
            currentAngle = Vector3.MoveTowards(transform.GetChild(1).transform.localEulerAngles, new Vector3(90f, currentAngle.y, currentAngle.z), 69f * Time.deltaTime);
            transform.GetChild(1).transform.localEulerAngles = currentAngle;
            
        }
    }
    /// <summary>
    /// Once set, the flag stays set, so the swing runs every frame afterwards.
    /// </summary>
    void OnTriggerEnter()
    {
		

            asd = 1;
    }
}
