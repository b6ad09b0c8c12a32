using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>
    /// The on-screen stick: x is its deflection, from -100 (full left) to 100 (full right).
    /// </summary>
    public class Joystick : MonoBehaviour
    {
        public float x;
    }
}
