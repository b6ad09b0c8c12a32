using UnityEngine;
using System.Collections;

/// <summary>
/// Drops demir 0.3 seconds after a trigger by turning on gravity and physics.
/// </summary>
public class a4Attirma : MonoBehaviour
{
    public GameObject demir;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter()
    {
        // Each new trigger entry starts another wait; repeats only set the same flags again.
        StartCoroutine(azbekle());
    }
    IEnumerator azbekle() {
        yield return new WaitForSeconds(0.3f);
        demir.GetComponent<Rigidbody>().useGravity = true;
        demir.GetComponent<Rigidbody>().isKinematic = false;
    }
}
