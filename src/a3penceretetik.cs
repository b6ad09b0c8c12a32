using UnityEngine;


/// <summary>
/// Starts the side-to-side swing on pencere1 only; pencere2 is left alone.
/// </summary>
public class a3penceretetik : MonoBehaviour {
    public GameObject pencere1;
    public GameObject pencere2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter()
    {
        pencere1.GetComponent<a3SagSolDonme>().degerler = true;
    }
       void OnDrawGizmos()
    {
        Gizmos.color= Color.cyan;
        Gizmos.DrawSphere(transform.position, 1.5f);
    }
}
