using UnityEngine;

/// <summary>
/// The tutorial's step counter on "Canvas"; finnish sets it to 2 at the end.
/// </summary>
public class siraliScript : MonoBehaviour
{
    public int sayi;
}
