using UnityEngine;
using System.Collections;

public class StrategicEnemy : MonoBehaviour {

    public GameObject[] cover;
    GameObject coverflag;
    public GameObject Player;
    Transform destination;
    float Distance,NearDistance;
    int ChangeCover;
    int IndexOfPresentCover = 0, arrayindex,check;
    bool firsttime = true;
    bool Firecheck = true;
    string takenCoverName;
    bool changeSizeOfCover = true;
    int IndexOfPresentCoverCheck = 5;
    int checkTimes = 2;
	// Use this for initialization
	void Start ()
    {
        gameObject.GetComponent<AggressiveEnemy>().StopAllCoroutines();
        gameObject.GetComponent<AggressiveEnemy>().enabled = false;
        gameObject.GetComponent<Enemy_Main_AI>().StopAllCoroutines();
        gameObject.GetComponent<Enemy_Main_AI>().enabled = false;

        if (changeSizeOfCover)
        {
            cover = new GameObject[3];
        }
        print("outofloop");

        check = 0;
        NearDistance = float.MaxValue; // no cover measured yet in this search
        while (check <= checkTimes)
        {
            if (check != IndexOfPresentCoverCheck)
            {
                print(check);
                cover[arrayindex] = GameObject.Find("point" + check);
                Distance = Vector3.Distance(cover[arrayindex].transform.position, transform.position);

                if (Distance > 0.5)
                {
                    if (check == 0) // initially storing distance so that we can compare other distance using this variable
                    {
                        NearDistance = Distance;
                        destination = cover[arrayindex].transform;
                        IndexOfPresentCover = check;
                    }
                    else if (NearDistance > Distance) // comparing if distance is less than near distance
                    {
                        NearDistance = Distance;
                        destination = cover[arrayindex].transform;
                        IndexOfPresentCover = check;
                    }
                }
                arrayindex++;
            }
            check++;
        }
        print(IndexOfPresentCover);
        firsttime = true;
        Firecheck = true;

        
    }

    void Update()
    {
        if (Vector3.Distance(destination.position,transform.position) > 0.5f)
        {

            if (firsttime) // move to destination from first cover derected 
            {

                GetComponent<Animation>().Play("Run");
                transform.LookAt(destination);// finding direction
                EnemyLife.AIpath.SetDestination(destination.position);// finding path to given destination

                if (transform.position.x == destination.transform.position.x)
                {
                    if (transform.position.x == destination.transform.position.x)
                    {
                        firsttime = false;
                    }
                }
            }

        }
        else
        {

            transform.LookAt(Player.transform);
            if(Firecheck)
            Fire();

        }
     }

    // creating countdowns and sitting that uses so many animation and playing accordingly.

    void Fire()
    {
        GetComponent<Animation>().wrapMode = WrapMode.Loop;
        GetComponent<Animation>().Play("Fire_standing");
        Firecheck = false;
        if (ChangeCover == 2)
        {
            print("Change");
            Takecover();
            StartCoroutine(BeforeChangingWait());
        }
        else
        {
            StartCoroutine(StandWait());
        }
        ChangeCover++;
    }

    IEnumerator StandWait()
    {
        yield return new WaitForSeconds(5f);
        Sitting();
    }

    void Sitting()
    {
        GetComponent<Animation>().wrapMode = WrapMode.Once;
        GetComponent<Animation>().Play("From_standing_to_squat");
        StartCoroutine(SittingWait());
    }

    IEnumerator SittingWait()
    {
        yield return new WaitForSeconds(1f);
        Sit();
    }

    void Sit()
    {
        GetComponent<Animation>().wrapMode = WrapMode.Loop;
        GetComponent<Animation>().Play("LookingAround_Squat");
        StartCoroutine(SitWait());
    }

    IEnumerator SitWait()
    {
        yield return new WaitForSeconds(3f);
        Standing();
    }

    void Standing()
    {
        GetComponent<Animation>().wrapMode = WrapMode.Once;
        GetComponent<Animation>().Play("From_squat_to_standing");
        StartCoroutine(StandingWait());
    }

    IEnumerator StandingWait()
    {
        yield return new WaitForSeconds(0.95f);
        Fire();
    }

    IEnumerator BeforeChangingWait()
    {
        yield return new WaitForSeconds(5f);
        print("TimetoChange");
        Start();
    }

    // refresh to the list of boxes which is availbale to take cover like if we take cover in signle cover whole array need to be up dated
    // so that we can avoid taking cover again which is used by the ourselves.
   
    void Takecover()
    {
        IndexOfPresentCoverCheck = IndexOfPresentCover;
        ChangeCover = 0;
        changeSizeOfCover = false;
        switch (destination.gameObject.name)
        {
            case "point0":
                if (coverflag != null)  // this esentially helsp to keep track of boxes when we will be inslecting it to take cover again
                {
                    coverflag.gameObject.name = takenCoverName;                
                }
                takenCoverName = "point0"; // store the present name to swap names
                destination.gameObject.name = "taken";  // overrighting the name to taken because we are using it to take cover   
                coverflag = destination.gameObject; // storing this cover to remove the taken flag using name after using the cover
                arrayindex = 0; // reseting the below array
                cover = new GameObject[2];
                break;
            case "point1":
                if (coverflag != null)  // this esentially helsp to keep track of boxes when we will be inslecting it to take cover again
                {
                    coverflag.gameObject.name = takenCoverName;
                }
                takenCoverName = "point1";
                destination.gameObject.name = "taken";
                coverflag = destination.gameObject;
                arrayindex = 0;
                cover = new GameObject[2];
                break;
            case "point2":
                if (coverflag != null) // this esentially helsp to keep track of boxes when we will be inslecting it to take cover again
                {
                    coverflag.gameObject.name = takenCoverName;
                }
                takenCoverName = "point2";
                destination.gameObject.name = "taken";
                coverflag = destination.gameObject;
                arrayindex = 0;
                cover = new GameObject[2];
               
                break;
        }
    }

}
