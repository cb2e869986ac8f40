using UnityEngine;

public class AdsShow : MonoBehaviour {
	// Use this for initialization
	void Start () {
	// Runs once when the scene starts, so an ad is ready later.
	StartApp.StartAppWrapper.loadAd ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI () {
	}
}
