/*
 * Runs the death screen: Start hides the player, enemies and controls, plays the death sound,
 * turns on this object's AudioListener and caches then shows an interstitial ad. OnGUI draws a
 * restart button and a main menu button scaled from an 800x480 layout. Restart waits briefly,
 * reloads the current level by build index and then shows or fetches a rewarded ad; main menu
 * swaps two confirmation panels.
 */
using UnityEngine;
using System.Collections;

public class PlayerDied : MonoBehaviour
{
	public GameObject Player, Enemies, Controls, QuitSurePanel, SurePanel;
	public GUIStyle MainBackground, Background, Restart_btn, MainMenu_btn;
	public Rect mbg_pos, bg_pos, rtb_pos, mm_pos;
	/// <summary>
	/// All GUI Rects are authored in this 800x480 space.
	/// </summary>
	private float native_width = 800;
	private float native_height = 480;
	public AudioClip buttonsound, Death;

	void Start () {
		GetComponent<AudioSource>().Play();
		Enemies.SetActive(false);
		Controls.SetActive(false);
		Player.SetActive(false);
		GetComponent<AudioSource>().PlayOneShot(Death);
		gameObject.GetComponent<AudioListener>().enabled = true;
		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.HomeScreen);
		ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.HomeScreen);
	}

	void Update () {

	}

	private void OnGUI()
	{
		// Example: on a 1600x960 screen rx and ry are 2, so a Rect at (100, 50) is drawn at (200,
		// 100).
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
		GUI.Box (mbg_pos, string.Empty, MainBackground);	
		GUI.Box (bg_pos, string.Empty, Background);
		// Because of else if, at most one button acts per OnGUI pass.
		if(GUI.Button(rtb_pos, string.Empty, Restart_btn))
		{
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(RestartLevel());
		}
		else if(GUI.Button(mm_pos, string.Empty, MainMenu_btn))
		{
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			MainMenu();
		}
		

	}
	
			
	private IEnumerator RestartLevel()
	{	
		// The delay leaves time for the button sound before the scene changes.
		yield return (new WaitForSeconds(1.2f));
		// Scene "L01" to "L10" map to build index 1 to 10; any other scene name loads nothing.
		if(Application.loadedLevelName == "L01"){
			Application.LoadLevel(1);
		}else if(Application.loadedLevelName == "L02"){
			Application.LoadLevel(2);
		}else if(Application.loadedLevelName == "L03"){
			Application.LoadLevel(3);
		}else if(Application.loadedLevelName == "L04"){
			Application.LoadLevel(4);
		}else if(Application.loadedLevelName == "L05"){
			Application.LoadLevel(5);
		}else if(Application.loadedLevelName == "L06"){
			Application.LoadLevel(6);
		}else if(Application.loadedLevelName == "L07"){
			Application.LoadLevel(7);
		}else if(Application.loadedLevelName == "L08"){
			Application.LoadLevel(8);
		}else if(Application.loadedLevelName == "L09"){
			Application.LoadLevel(9);
		}else if(Application.loadedLevelName == "L10"){
			Application.LoadLevel(10);
		}
		// This runs even when no scene name matched.
		if (Heyzap.HZIncentivizedAd.IsAvailable()) {
			Heyzap.HZIncentivizedAd.Show();
		}else{
			Heyzap.HZIncentivizedAd.Fetch();
		}
	}		
	
	private void MainMenu()
	{
		QuitSurePanel.SetActive(true);
		SurePanel.SetActive(false);
	}
}
