using UnityEngine;
public class camerauzak : MonoBehaviour
{
    public Vector3 kamMes;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Any collider entering sets the follow offset to kamMes. It is not restored on exit, and it
    /// needs an object named "Camera".
    /// </summary>
    void OnTriggerEnter()
    {
        GameObject.Find("Camera").GetComponent<S1smootFollow2D>().deltaPos = kamMes;

    }
    void OnDrawGizmos()
    {
        Gizmos.color = new Color(1f, 0f, 0f, 0.5f);

        Gizmos.DrawCube(transform.position, new Vector3(1, 1, 1));
    }
}
