using UnityEngine;
using System.Collections;

public class Patrol_fro_back : MonoBehaviour {


    public Camera EnemyEyes;
    public GameObject Player;
    private Plane[] planes;
    private float calculatetime;
    private bool change=true;
    private bool firsttime = true;
    private int check = 1;
    public static bool Alert=false;
    public static bool hit=false;

    void Start () {

      Startwalk();

    }

    void Update() { 

        if (!hit)
        {
            planes = GeometryUtility.CalculateFrustumPlanes(EnemyEyes);
            if (GeometryUtility.TestPlanesAABB(planes, Player.GetComponent<Collider>().bounds))
            {
                EnemyAlert();
            }
            if (change && !Alert)
            {

                transform.Translate(Vector3.forward * Time.deltaTime);

            }
            else if (Alert)
            {
                GetComponent<Animation>().Stop();
            }
        }
        else
        {
            gameObject.GetComponent<DefensiveEnemy>().enabled = true;
        }

    }

    void Startwalk()
    {
        if (!Alert)
        {
            if (check == 1 && change)
            {

                if (!firsttime)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                GetComponent<Animation>().Play("Walking");
                StartCoroutine(WalkingTime());
            }
            else if (check == 4 && change)
            {
                transform.rotation = Quaternion.Euler(0, 180, 0);
                GetComponent<Animation>().Play("Walking");
                StartCoroutine(WalkingTime());
            }
        }
    } 

    IEnumerator WalkingTime()
    {
        yield return new WaitForSeconds(6f);
        Stand();
    }

    void Stand()
    {
        GetComponent<Animation>().Play("IDLE");
        change = false;
        StartCoroutine(StandingTime());
    }

    IEnumerator StandingTime()
    {

        yield return new WaitForSeconds(2.5f);

        if(check==1)
        {
            check = 4;
            change = true;
            firsttime = false;
            Startwalk();
        }
        else
        {
            check = 1;
            change = true;
            firsttime = false;
            Startwalk();
        }

    }

    public void EnemyAlert()
    {
        Alert = true;
        gameObject.GetComponent<AggressiveEnemy>().enabled = true;

    }

}
