/*
 * Moves the object up toward its start height plus 20, then back down, in a loop. Lerp at
 * deltaTime*0.5 never reaches the target, so the rise ends once y+19.9 is passed and resumes below
 * y+0.5.
 */
using UnityEngine;

public class merdiat : MonoBehaviour {
    public float y;
    bool rising=true;
	// Use this for initialization
	void Start () {

        y = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
        if (transform.position.y < y + 19.9f && rising)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, y + 20, transform.position.z), Time.deltaTime * 0.5f);

        }
        else
        {
            rising = false;


            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, y, transform.position.z), Time.deltaTime * 0.5f);


            if (transform.position.y < y + 0.5f)
            {
                rising = true;
            }

        }
	
	}
}
