/*
 * Once anything enters this object's trigger, this turns its first two children each frame toward
 * local Y angles of 75 and 105 degrees, at 52 degrees per second. The flag is never cleared.
 */
using UnityEngine;

public class A1engelScript4 : MonoBehaviour
{
    public int asd;
    Vector3 currentAngle;
    Vector3 currentAngle2;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (asd == 1)
        {
            
            // The X and Z targets are last frame's results, which start at zero. So on the first
            // frame X and Z move one step toward zero, and after that they hold.
            currentAngle = Vector3.MoveTowards(transform.GetChild(0).transform.localEulerAngles, new Vector3(currentAngle.x, 75f, currentAngle.z), 52f * Time.deltaTime);
            transform.GetChild(0).transform.localEulerAngles = currentAngle;
            currentAngle2 = Vector3.MoveTowards(transform.GetChild(1).transform.localEulerAngles, new Vector3(currentAngle2.x, 105f, currentAngle2.z), 52f * Time.deltaTime);
            transform.GetChild(1).transform.localEulerAngles = currentAngle2;
        }
    }
    void OnTriggerEnter()
    {
		

            asd = 1;
    }
}
