using UnityEngine;

public class A1engelScript3 : MonoBehaviour
{
    public bool asd;
    Vector3 currentAngle;

		// Start is called before the first frame update
		void Start()
		{
  }

		// Update is called once per frame
		void Update()
		{
        if (asd == true)
        {
            
            // Steps at most 69 degrees per second, so x going from 0 to 90 takes about 1.3
            // seconds.
            currentAngle = Vector3.MoveTowards(transform.GetChild(1).transform.localEulerAngles, new Vector3(90f, currentAngle.y, currentAngle.z), 69f * Time.deltaTime);
            transform.GetChild(1).transform.localEulerAngles = currentAngle;
            
        }
    }
    /// <summary>
    /// Any collider entering sets the flag for good; later entries change nothing.
    /// </summary>
    void OnTriggerEnter()
    {
			
            asd = true;
    }
}
