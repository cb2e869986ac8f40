/*
 * Keeps the latest collision in BulletCollidedWith and sends Playerhit to the hit object, which
 * may not have that method.
 */
using UnityEngine;

public class BulletCollision : MonoBehaviour {

    public static Collision BulletCollidedWith;

    void OnCollisionEnter(Collision collision)
    {
        BulletCollidedWith = collision;
        collision.collider.gameObject.SendMessage("Playerhit", null, SendMessageOptions.DontRequireReceiver);
    }
}
