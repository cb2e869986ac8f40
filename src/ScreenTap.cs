using UnityEngine;

public class ScreenTap : MonoBehaviour {

    public GameObject cam0, cam1, cam2, cam3, cam4, cam5,cam6,cam7;
    public GameObject StartGame,convey;
    public GUIStyle Tap;
    public Rect t_pos;

    private bool check;

    void Start()
    {
        check = false;
        StartGame = GameObject.Find("Plane");
    }

    void Update()
    {
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began|| Input.GetMouseButton(0))
        {
            StartGame.GetComponent<CameraControl>().enabled = false;
            StartGame.GetComponent<CameraControl>().StopAllCoroutines();
            cam0.SetActive(false);
            cam1.SetActive(false);
            cam2.SetActive(false);
            cam3.SetActive(false);
            cam4.SetActive(false);
            cam5.SetActive(false);
            cam6.SetActive(false);
            convey.SetActive(false);
            cam7.SetActive(true);
        }
    }

    void OnGUI()
    {
        GUI.Box(t_pos, "Tap to Skip..", Tap); 
    }

}
