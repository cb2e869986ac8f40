using UnityEngine;
using System.Collections;
using Heyzap;


public class PauseMenu : MonoBehaviour {

    public GameObject Player;
    public GameObject Player_Controls;
    public GameObject QuitSurePanel;
    public GameObject PauseSurePanel;
    
    public GUIStyle Background;
    public Rect bg_pos;

    public GUIStyle Resume_btn;
    public Rect rmb_pos;

    public GUIStyle Restart_btn;
    public Rect rtb_pos;


    public GUIStyle MainMenu_btn;
    public Rect mm_pos;

    private float native_width = 800;
    private float native_height = 480;

    ////Audio 
    public AudioClip buttonsound;

    void Start()
    {
        HZIncentivizedAd.Fetch ();
        HZVideoAd.Fetch();
    }
	void Update ()
    {
        gameObject.GetComponent<AudioListener>().enabled = true;
        Player.GetComponent<player_button_controls>().enabled = false;
        Player.GetComponent<vp_SimpleCrosshair>().enabled = false;
        Player.GetComponent<vp_SimpleHUD>().enabled = false;
        Player_Controls.SetActive(false);

    }

    void OnGUI()
    {

        
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(rx,ry,1)); // new scaling


        GUI.Box(bg_pos, "", Background);


        if (GUI.Button(rmb_pos, "", Resume_btn))
        {

            Time.timeScale = 1;
            GetComponent<AudioSource>().PlayOneShot(buttonsound);
            StartCoroutine(ResumeGame());

                HZInterstitialAd.Show();

        }

        else if (GUI.Button(rtb_pos, "", Restart_btn))
        {
            Time.timeScale = 1;
            GetComponent<AudioSource>().PlayOneShot(buttonsound);
            
            StartCoroutine(RestartGame());

            if (HZIncentivizedAd.IsAvailable())
            {
                HZIncentivizedAd.Show();
            }
            else
            {
                HZIncentivizedAd.Fetch();
            }
           
        }

        else if (GUI.Button (mm_pos, "", MainMenu_btn))
        {
            MainMenu();

        }

    }

    IEnumerator ResumeGame()
    {
        yield return new WaitForSeconds(0.1f);
        Player_Controls.SetActive(true);
        gameObject.SetActive(false);
        Player.GetComponent<player_button_controls>().enabled = true;
        Player.GetComponent<vp_SimpleCrosshair>().enabled = true;
        Player.GetComponent<vp_SimpleHUD>().enabled = true;
        gameObject.GetComponent<AudioListener>().enabled = false;
    }

    IEnumerator RestartGame()
    {
        yield return new WaitForSeconds(1.2f);

        if (Application.loadedLevelName=="L01")
        {
            Application.LoadLevel(1);
        }
        else if (Application.loadedLevelName == "L02")
        {
            Application.LoadLevel(2);
        }
        else if (Application.loadedLevelName == "L03")
        {
            Application.LoadLevel(3);
        }
        else if (Application.loadedLevelName == "L04")
        {
            Application.LoadLevel(4);
        }
        else if (Application.loadedLevelName == "L05")
        {
            Application.LoadLevel(5);
        }
        else if (Application.loadedLevelName == "L06")
        {
            Application.LoadLevel(6);
        }
        else if (Application.loadedLevelName == "L07")
        {
            Application.LoadLevel(7);
        }
        else if (Application.loadedLevelName == "L08")
        {
            Application.LoadLevel(8);
        }
        else if (Application.loadedLevelName == "L09")
        {
            Application.LoadLevel(9);
        }
        else if (Application.loadedLevelName == "L10")
        {
            Application.LoadLevel(10);
        }
        gameObject.GetComponent<AudioListener>().enabled = false;
    }

    void MainMenu()
    {
        QuitSurePanel.SetActive(true);
        PauseSurePanel.SetActive(false);
    }
}
