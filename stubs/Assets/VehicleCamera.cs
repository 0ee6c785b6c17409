// Stand-in for the follow-camera asset: only switched on and off by the scripts.
using UnityEngine;

public class VehicleCamera : MonoBehaviour { }
