/*
 * Eases the AdamCom joint's linear limit while a "mixamorig:Hips" collider is inside this trigger.
 * On entry it moves toward 0.2, or toward 0.1 when this object is named "GameObject (2)", and on
 * exit it moves back to 0.4. The triggers always set exactly one flag and clear the others, and
 * Update clears each flag once its target is reached.
 */
using UnityEngine;

public class maksimum : MonoBehaviour {
public float deger=0.4f;

public bool once=false;
public bool once1=false;
	public bool once2=false;

	void Start ()  
    {
		once=false;once1=false; once2=false;
	}
	

	void Update () {
        if (once)
        {
            // MoveTowards moves 1 unit per second and lands exactly on the target, so the equality
            // check below is reliable; going from 0.4 to 0.2 takes 0.2 seconds.
            deger=Mathf.MoveTowards(deger,0.2f,Time.deltaTime);
            // A new SoftJointLimit leaves bounciness and contactDistance at zero.
            GameObject.Find("AdamCom").GetComponent<ConfigurableJoint>().linearLimit = new SoftJointLimit() { limit = deger };
            if (deger==0.2f)
            {
				once=false;
            }
        }
        else if (once1)
        {
            deger=Mathf.MoveTowards(deger,0.4f,Time.deltaTime);
            GameObject.Find("AdamCom").GetComponent<ConfigurableJoint>().linearLimit = new SoftJointLimit() { limit = deger };
            if (deger==0.4f)
            {
                once1=false;
            }
        }

		else if (once2)
		{
			deger=Mathf.MoveTowards(deger,0.1f,Time.deltaTime);
			GameObject.Find("AdamCom").GetComponent<ConfigurableJoint>().linearLimit = new SoftJointLimit() { limit = deger };
			if (deger==0.1f)
			{
				once2=false;
			}
		}

	}

    void OnTriggerEnter(Collider col)
    {

	
        if (col.name == "mixamorig:Hips")
        {
            
			
		once=true;once1=false; once2=false;
            
			if (transform.name=="GameObject (2)")
			{
				once2=true;once=false; once1=false;
			}
		}
    }
    void OnTriggerExit(Collider col)
    {
        if (col.name == "mixamorig:Hips")
        {
            once1 = true;
			
			once = false;once2=false;
        }

    }
}
