using UnityEngine;

public class ilerlee : MonoBehaviour {
    /// <summary>
    /// Start clears this, so the slide begins only when set after Start.
    /// </summary>
    public bool once = false;
    float eski;
	// Use this for initialization
	void Start () {
        once = false;
        eski = transform.localPosition.x;
       
        
	}
	
	// Update is called once per frame
	void Update () {
        if (once == true)
        {
            // Slides to 14 units past the starting x at 7 units per second, about 2 seconds.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(eski + 14f, transform.localPosition.y, transform.localPosition.z), Time.deltaTime * 7);
        }
        
	}
}
