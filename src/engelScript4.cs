using UnityEngine;

public class engelScript4 : MonoBehaviour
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
        // GetChild(1) needs the object to have at least two children.
        if (asd == 1)
        {
            
            // Moves at most 69 degrees per second, so a 90-degree swing needs about 1.3 seconds.
            currentAngle = Vector3.MoveTowards(transform.GetChild(1).transform.localEulerAngles, new Vector3(90f, currentAngle.y, currentAngle.z), 69f * Time.deltaTime);
            transform.GetChild(1).transform.localEulerAngles = currentAngle;
            
        }
    }
    void OnTriggerEnter()
    {
		

            asd = 1;
    }
}
