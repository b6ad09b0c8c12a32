using UnityEngine;

public class a3metalscaff1 : MonoBehaviour {
    Vector3 staf1;
    float tm;
    public int dgr;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        tm = Time.deltaTime;
        if (dgr == 1)
        {
            staf1 = Vector3.MoveTowards(transform.localPosition, new Vector3(staf1.x, 11.01f, staf1.z), 3 * tm);
            transform.localPosition = staf1;
        }
    }
    private void OnTriggerEnter()
    {
        dgr = 1;   
    }
}
