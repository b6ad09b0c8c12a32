using UnityEngine;

/// <summary>
/// After the first trigger entry, tilts the local Z angle toward 27.65834 degrees at 20 degrees per
/// second.
/// </summary>
public class S2rampa : MonoBehaviour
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
        if (asd==1)
        {

            // The x and y targets come from currentAngle, which starts at zero. The result depends
            // on how MoveTowards treats the Euler values read back in the 0 to 360 range.
            currentAngle = Vector3.MoveTowards(transform.localEulerAngles, new Vector3(currentAngle.x, currentAngle.y, 27.65834f), 20 * Time.deltaTime);

            transform.localEulerAngles = currentAngle;

        }
        
    }
    void OnTriggerEnter()
    {
        asd = 1;
    }
}
