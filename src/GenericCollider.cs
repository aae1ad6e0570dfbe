/*
 * Keeps a per-object contact flag, tested against an object named Horse on entry and cleared when
 * any contact ends.
 */
using UnityEngine;

public class GenericCollider : MonoBehaviour {

    bool isColliding;
    void Start() {}

    void Update() {}

    void OnCollisionEnter(Collision collision) {
        if (collision.gameObject.name == "Horse" && !isColliding) {
        }
    }

    void OnCollisionExit(Collision collisionInfo) {
        if (isColliding) {
            isColliding = false;
        }
    }
}
