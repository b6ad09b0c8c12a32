/*
 * On the owning client, hands this object's transform to the finish component on the object named
 * "Finish". On every other client, the first Update walks the whole hierarchy once. It moves every
 * part to layer 16, strips control, IK, joint and rigidbody components, and renames key children
 * by appending "1". Renaming keeps name-based lookups, such as maksimum's
 * GameObject.Find("AdamCom") and its "mixamorig:Hips" trigger check, from matching remote copies.
 * Motor1 is then disabled and end is set, so the pass never repeats.
 */
using UnityEngine;
using UnityEngine.UI;


public class kontırolıbır : Photon.MonoBehaviour
{
    public Vector3 posi;
    public string name = string.Empty;


    void Start()
    {
        // Only the owner registers, so finish's Motor holds the local player's transform.
        if(photonView.isMine)
        GameObject.Find("Finish").GetComponent<finish>().Motor = transform;
    }
    private bool end;
    void Update()
    {
        // end is only set on non-owned copies, so the strip runs once there; without it each frame
        // would repeat the child scan and Destroy calls.
        if (!end)
            if(!photonView.isMine)
            {
  // GetComponentsInChildren includes this object's own transform, so the root is processed too.
  foreach (Transform child in GetComponentsInChildren<Transform>())
    {
        child.gameObject.layer=16;

            if (child.GetComponent<onCollision>()!=null)
            {
                Destroy(child.GetComponent<onCollision>());

            }
            if (child.GetComponent<RootMotion.FinalIK.LookAtIK>() != null)
            {
                Destroy(child.GetComponent<RootMotion.FinalIK.LookAtIK>());

            }
            if (child.GetComponent<Biker1>() != null)
            {
                Destroy(child.GetComponent<Biker1>());

            }
            if (child.GetComponent<wheelIsGround_New>() != null)
            {
                Destroy(child.GetComponent<wheelIsGround_New>());

            }
            if (child.GetComponent<maksimum>() != null)
            {
                Destroy(child.GetComponent<maksimum>());

            }
            if (child.GetComponent<gidonRef>() != null)
            {
                Destroy(child.GetComponent<gidonRef>());

            }
            if (child.GetComponent<gulme>() != null)
            {
                Destroy(child.GetComponent<gulme>());

            }

            // Renamed objects no longer match their original names, so later lookups by those
            // names skip this copy.
            if (child.name == "gulme")
            {
                child.name = "gulme1";

            }
            if (child.name == "AdamCom")
            {
                child.name = "AdamCom1";
                // Removing the joint and body leaves this copy with no local physics on that part;
                // Destroy takes effect at the end of the frame.
                Destroy(child.GetComponent<ConfigurableJoint>());
                Destroy(child.GetComponent<Rigidbody>());


            }
            if (child.name ==  "SONADAM (1)")
            {
                child.name = "SONADAM (1)1";
                Destroy(child.GetComponent<RootMotion.FinalIK.FullBodyBipedIK>());

            }

            if (child.name == "mixamorig:Hips")
            {
                child.name = "mixamorig:Hips1";

            }

            if (child.name == "ArkaAgırlık")
            {
                child.name = "ArkaAgırlık1";

            }
            if (child.name == "GameObjectOrta")
            {
                child.name = "GameObjectOrta1";
                Destroy(child.GetComponent<FixedJoint>());
                Destroy(child.GetComponent<Rigidbody>());

            }


    }     
            // Expects a Motor1 component on the root object itself.
            transform.GetComponent<Motor1>().enabled=false;
            this.gameObject.layer=16;
            end = true;
            }
    }
}
