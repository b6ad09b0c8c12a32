using UnityEngine;




/// <summary>
/// Kills the rider only when the front wheel enters this trigger.
/// </summary>
public class a1OlumIcin : MonoBehaviour {
    public GameObject motor;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
    void OnTriggerEnter(Collider tetik)
    {
        if (tetik.name == "onteker")
        {
            // Olme on the assigned motor's onCollision handles death.
            motor.GetComponent<onCollision>().Olme();
        }
    }
    
}
