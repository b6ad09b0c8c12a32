using UnityEngine;

/// <summary>
/// Pushes the cable in a random direction on X and Z every frame.
/// </summary>
public class S3ElektrikKablo : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The Y part is the object's height, not a random value, so objects placed higher get a
        // larger constant upward force.
        GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-2000000f,2000000f)*Time.deltaTime  , transform.position.y, Random.Range(-2000000f, 2000000f) * Time.deltaTime));

    }
}
