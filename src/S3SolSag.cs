using UnityEngine;

/// <summary>
/// Same X swing as S3SagSol, but it starts toward -1 because towardPlus is false by default, and the
/// rate is 6.
/// </summary>
public class S3SolSag : MonoBehaviour
{
    float x;
    bool towardPlus;
    void Start()
    {
        x = transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        if (towardPlus == true)
        {
            // The 0.97 threshold is what lets the asymptotic lerp turn around.
            transform.position = Vector3.Lerp(transform.position, new Vector3(x + 1, transform.position.y, transform.position.z), Time.deltaTime*6);
            if (transform.position.x >= x + 0.97f)
            {
                towardPlus = false;
            }
        }
        else
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(x - 1, transform.position.y, transform.position.z), Time.deltaTime*6);
            if (transform.position.x <= x - 0.97f)
            {
                towardPlus = true;
            }
        }
    }
}
