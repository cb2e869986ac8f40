using UnityEngine;

public class EnemyLife : MonoBehaviour {

    public static int enemyCounter;
    public static NavMeshAgent AIpath;

	void Start ()
    {
        AIpath = GetComponent<NavMeshAgent>();
	}
}
