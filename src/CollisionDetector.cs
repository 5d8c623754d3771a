/*
 * Holds a Barrier reference and receives collision events without acting on them.
 */
using UnityEngine;

public class CollisionDetector : MonoBehaviour {
    public GameObject Barrier;

    void OnCollisionEnter(Collision col)
    {
     
    }
}
