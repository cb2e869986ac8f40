// Stand-in for the Ultimate FPS asset's crosshair and HUD: the scripts only turn them on and off; nothing is drawn.
using UnityEngine;

public class vp_SimpleCrosshair : MonoBehaviour { }

public class vp_SimpleHUD : MonoBehaviour { }
