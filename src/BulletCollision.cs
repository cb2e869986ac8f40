using UnityEngine;

public class BulletCollision : MonoBehaviour {

    public static Collision BulletCollidedWith;
}
