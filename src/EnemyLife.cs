/*
 * Holds an enemy's life, which each Damage message lowers while setting Patrol_fro_back.hit; at
 * zero or below, the enemy is counted in the static enemyCounter and destroyed.
 */
using UnityEngine;

public class EnemyLife : MonoBehaviour {

    public static int enemyCounter;
    public static NavMeshAgent AIpath;
    public float life = 100;

    void Start ()
    {
        AIpath = GetComponent<NavMeshAgent>();
    }

    // A hit arrives as SendMessage("Damage", amount).
    void Damage(float damage)
    {
        life -= damage;
        Patrol_fro_back.hit = true;
        if (life <= 0)
        {
            enemyCounter++;
            Destroy(gameObject);
        }
    }
}
