// Stand-in for Unity Standard Assets' water (outside code): WaterBase, the component that Displace and
// GerstnerDisplace require, so adding them brings it. Plain: no water is drawn.
using UnityEngine;

namespace UnityStandardAssets.Water
{
    public class WaterBase : MonoBehaviour { }
}
