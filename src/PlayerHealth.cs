using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class PlayerHealth : MonoBehaviour {

    public GameObject GameComplete;

	// Use this for initialization
	void Start ()
    {
	
	}

    // Update is called once per frame
    void Update()
    {
        //level1
        if (SceneManager.GetActiveScene().name == "L01" && EnemyLife.enemyCounter >= 8)
        {
            PlayerPrefs.SetInt("LevelTwo", 2);
            StartCoroutine(gameCompleteDelay());
        }

        //Level2
        if (SceneManager.GetActiveScene().name == "L02" && EnemyLife.enemyCounter >= 8)
        {
            PlayerPrefs.SetInt("LevelThree", 3);
            StartCoroutine(gameCompleteDelay());
        }

        // Level3
        if (SceneManager.GetActiveScene().name == "L03" && EnemyLife.enemyCounter >= 8)
        {
            PlayerPrefs.SetInt("LevelFour", 4);
            StartCoroutine(gameCompleteDelay());
        }

        //level4
        if (SceneManager.GetActiveScene().name == "L04" && EnemyLife.enemyCounter >= 8)
        {
            PlayerPrefs.SetInt("LevelFive", 5);
            StartCoroutine(gameCompleteDelay());
        }

        //level5
        if (SceneManager.GetActiveScene().name == "L05" && EnemyLife.enemyCounter >= 8)
        {
            PlayerPrefs.SetInt("LevelSix", 6);
            StartCoroutine(gameCompleteDelay());
        }

        //level6
        if (SceneManager.GetActiveScene().name == "L06" && EnemyLife.enemyCounter >= 8)
        {
            PlayerPrefs.SetInt("LevelSeven", 7);
            StartCoroutine(gameCompleteDelay());
        }

        // level 7
         if (SceneManager.GetActiveScene().name == "L07" && EnemyLife.enemyCounter >= 8)
        {
            PlayerPrefs.SetInt("LevelEight", 8);
            StartCoroutine(gameCompleteDelay());
        }

        // level 8
        if (SceneManager.GetActiveScene().name == "L08" && EnemyLife.enemyCounter >= 8)
        {
            PlayerPrefs.SetInt("LevelNine", 9);
            StartCoroutine(gameCompleteDelay());
        }

        // level 9
        if (SceneManager.GetActiveScene().name == "L09" && EnemyLife.enemyCounter >= 8)
        {
            PlayerPrefs.SetInt("LevelTen", 10);
            StartCoroutine(gameCompleteDelay());
        }

    }

    void Playerhit()
    {

        if (BulletCollision.BulletCollidedWith.collider.name == "Player")
        {
            print("hit");
        }
    }

    IEnumerator gameCompleteDelay()
    {
        yield return new WaitForSeconds(1);
        GameComplete.SetActive(true);
        EnemyLife.enemyCounter =0;
    }

}
