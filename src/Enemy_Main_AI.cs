using UnityEngine;

// Its callers only turn it on and off; what it does is not among these scripts.
public class Enemy_Main_AI : MonoBehaviour {
}
