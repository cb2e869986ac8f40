/*
 * Drives the main menu scene: on start it hides the lock overlays of levels the saved progress
 * marks as unlocked, starts the ad SDK and pre-fetches ads. Every frame it applies the saved music
 * flag to the music source and the mute buttons. The remaining public methods are UI callbacks
 * that toggle panels, open store pages or load one of ten level scenes. The music buttons and
 * Update communicate only through the "music" PlayerPrefs key, so the saved flag, not the button
 * pressed, decides what is shown.
 */
using UnityEngine;

public class MyMainMenu : MonoBehaviour {
	public GameObject ExitPanel, LoadLevelPanel, SoundOnButton, SoundOffButton, TutorialPanel, LevelMenuPanel, BackPanel, LevelMenu1, LevelMenu2, music, muteButton, unMuteButton;

	/// <summary>
	/// Index i covers level i+1; Start only ever deactivates entries 1 to 9, so entry 0 is never
	/// hidden here.
	/// </summary>
	public GameObject[] btnLock = new GameObject[10];

	void Start () {

		// A level unlocks only when its key holds exactly its own number, e.g. "LevelFive" must be
		// 5 to hide btnLock[4]. A missing key reads as 0 and keeps the lock.
		if(PlayerPrefs.GetInt("LevelTwo") == 2){
			btnLock[1].SetActive(false);
		}
		if(PlayerPrefs.GetInt("LevelThree") == 3){
			btnLock[2].SetActive(false);
		}
		if(PlayerPrefs.GetInt("LevelFour") == 4){
			btnLock[3].SetActive(false);
		}
		if(PlayerPrefs.GetInt("LevelFive") == 5){
			btnLock[4].SetActive(false);
		}
		if(PlayerPrefs.GetInt("LevelSix") == 6){
			btnLock[5].SetActive(false);
		}
		if(PlayerPrefs.GetInt("LevelSeven") == 7){
			btnLock[6].SetActive(false);
		}
		if(PlayerPrefs.GetInt("LevelEight") == 8){
			btnLock[7].SetActive(false);
		}
		if(PlayerPrefs.GetInt("LevelNine") == 9){
			btnLock[8].SetActive(false);
		}
		if(PlayerPrefs.GetInt("LevelTen") == 10){
			btnLock[9].SetActive(false);
		}

		// Fetching both ad types up front lets later IsAvailable checks find a loaded ad.
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZIncentivizedAd.Fetch ();
		Heyzap.HZVideoAd.Fetch ();
		// The flag is forced to 1 each time this menu starts, so the music begins unmuted whatever
		// was saved before.
		PlayerPrefs.SetInt("music", 1);
	}

	void Update(){
			if(Input.GetKeyDown(KeyCode.Escape)){
				ExitPanel.SetActive(true);
			}
			//music
			if(PlayerPrefs.GetInt("music") == 1){
				music.GetComponent<AudioSource>().mute = false;
				unMuteButton.SetActive(false);
				muteButton.SetActive(true);
			}
			if(PlayerPrefs.GetInt("music") == 0){
			music.GetComponent<AudioSource>().mute = true;
			unMuteButton.SetActive(true);
			muteButton.SetActive(false);
			}
		}

	public void btnYes(){
		Application.Quit();
		if (Heyzap.HZIncentivizedAd.IsAvailable()) {
			Heyzap.HZIncentivizedAd.Show();
		}else{
			Heyzap.HZIncentivizedAd.Fetch();
		}
		}
	
	/// <summary>
	/// Dismisses the exit confirmation and shows an interstitial ad.
	/// </summary>
	public void btnNo(){
		ExitPanel.SetActive(false);
		Heyzap.HZInterstitialAd.Show();
	}
	/////////////////////////////////////////////////////////MUSIC///////////////////////////////////////////////
	public void PlayMusic(){
		// Only writes the flag; Update applies the change on its next frame.
		PlayerPrefs.SetInt("music", 1);
	}
	public void MuteMusic(){
		PlayerPrefs.SetInt("music", 0);
	}
	/////////////////////////////////////TUTORIAL///////////////////////////////////////////////////////////////
	public void btnTutorialOn(){
		TutorialPanel.SetActive(true);
	}
	
	public void btnTutorialOff(){
		TutorialPanel.SetActive(false);
	}
	////////////////////////////////////LEVEL SELECTION /////////////////////////////////////////////////////////
	public void LevelSelection(){
		// Swaps between the two level pages: if page 1 is active page 2 is shown, otherwise page 1
		// is shown.
		if(LevelMenu1.active){
			LevelMenu1.SetActive(false);
			LevelMenu2.SetActive(true);
		}else{
		LevelMenu2.SetActive(false);
		LevelMenu1.SetActive(true);
		}
	}

	public void btnPlay(){
		LevelMenuPanel.SetActive(true);
	}
	public void btnRate(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shootergame");

	}
	public void btnMore(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

	}
	public void LevelMenuPanelOff(){
		// Does not close the level menu; it opens a confirmation, answered by backYes or backNo.
		BackPanel.SetActive(true);
	}
	
	public void backYes(){
		// Confirming closes both the level menu and the confirmation.
		LevelMenuPanel.SetActive(false);
		BackPanel.SetActive(false);
	}
	
	public void backNo(){
		BackPanel.SetActive(false);
	}
	
	public void showInterstitial(){
		Heyzap.HZInterstitialAd.Show();
		}
	
	public void Loadlevel1(){
		// The loading panel is shown before the load so it covers the menu during the scene
		// change. Loadlevel2 to Loadlevel10 repeat this with scenes "L02" to "L10".
		LoadLevelPanel.SetActive(true);
		Application.LoadLevel("L01");
			
		// Shows a rewarded ad if one is loaded, otherwise requests one for a later call.
		if (Heyzap.HZIncentivizedAd.IsAvailable()) {
			Heyzap.HZIncentivizedAd.Show();
		}else{
			Heyzap.HZIncentivizedAd.Fetch();
		}
	}
	
	public void Loadlevel2(){
		LoadLevelPanel.SetActive(true);
		Application.LoadLevel("L02");
		if (Heyzap.HZIncentivizedAd.IsAvailable()) {
			Heyzap.HZIncentivizedAd.Show();
		}else{
			Heyzap.HZIncentivizedAd.Fetch();
		}
	}
	
	public void Loadlevel3(){
		LoadLevelPanel.SetActive(true);
		Application.LoadLevel("L03");
		if (Heyzap.HZIncentivizedAd.IsAvailable()) {
			Heyzap.HZIncentivizedAd.Show();
		}else{
			Heyzap.HZIncentivizedAd.Fetch();
		}
	}
	
	public void Loadlevel4(){
		LoadLevelPanel.SetActive(true);
		Application.LoadLevel("L04");
		if (Heyzap.HZIncentivizedAd.IsAvailable()) {
			Heyzap.HZIncentivizedAd.Show();
		}else{
			Heyzap.HZIncentivizedAd.Fetch();
		}
	}
	
	public void Loadlevel5(){
		LoadLevelPanel.SetActive(true);
		Application.LoadLevel("L05");
		if (Heyzap.HZIncentivizedAd.IsAvailable()) {
			Heyzap.HZIncentivizedAd.Show();
		}else{
			Heyzap.HZIncentivizedAd.Fetch();
		}
	}
	
	public void Loadlevel6(){
		LoadLevelPanel.SetActive(true);
		Application.LoadLevel("L06");
		if (Heyzap.HZIncentivizedAd.IsAvailable()) {
			Heyzap.HZIncentivizedAd.Show();
		}else{
			Heyzap.HZIncentivizedAd.Fetch();
		}
	}
	
	public void Loadlevel7(){
		LoadLevelPanel.SetActive(true);
		Application.LoadLevel("L07");
		if (Heyzap.HZIncentivizedAd.IsAvailable()) {
			Heyzap.HZIncentivizedAd.Show();
		}else{
			Heyzap.HZIncentivizedAd.Fetch();
		}
	}
	
	public void Loadlevel8(){
		LoadLevelPanel.SetActive(true);
		Application.LoadLevel("L08");
		if (Heyzap.HZIncentivizedAd.IsAvailable()) {
			Heyzap.HZIncentivizedAd.Show();
		}else{
			Heyzap.HZIncentivizedAd.Fetch();
		}
	}
	
	public void Loadlevel9(){
		LoadLevelPanel.SetActive(true);
		Application.LoadLevel("L09");
		if (Heyzap.HZIncentivizedAd.IsAvailable()) {
			Heyzap.HZIncentivizedAd.Show();
		}else{
			Heyzap.HZIncentivizedAd.Fetch();
		}
	}
	
	public void Loadlevel10(){
		LoadLevelPanel.SetActive(true);
		Application.LoadLevel("L10");
		if (Heyzap.HZIncentivizedAd.IsAvailable()) {
			Heyzap.HZIncentivizedAd.Show();
		}else{
			Heyzap.HZIncentivizedAd.Fetch();
		}
	}
}
