using UnityEngine;

/// <summary>
/// After a trigger, rises to 2 units above its start height at 10 units per second.
/// </summary>
public class a3skill3 : MonoBehaviour {

    bool emre;
    float y;
	// Use this for initialization
	void Start () {
        y = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
        if (emre) {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, y + 2, transform.position.z), 10 * Time.deltaTime);
        }
	}
    private void OnTriggerEnter() {

        emre = true;
    }
}
