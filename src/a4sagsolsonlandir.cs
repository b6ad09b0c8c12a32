using UnityEngine;


/// <summary>
/// Latch flag read by a4DisliDondurme; once set it stays set.
/// </summary>
public class a4sagsolsonlandir : MonoBehaviour {
    public bool donmedeger = false;

    void OnTriggerEnter()
    {
        donmedeger = true;
    }
}
