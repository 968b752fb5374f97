// Stand-in for the water package's base component, which Displace requires beside it. No script
// calls a member of it.
using UnityEngine;

public class WaterBase : MonoBehaviour { }
