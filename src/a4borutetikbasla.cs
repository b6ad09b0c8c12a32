using UnityEngine;


/// <summary>
/// Latch flag read by a4BoruDondurme; once set it stays set.
/// </summary>
public class a4borutetikbasla : MonoBehaviour {
    public bool degerler1 = false;

    void OnTriggerEnter()
    {
        degerler1 = true;
    }
}
