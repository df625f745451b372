/*
 * Holds the camera at local height 2 and depth -6.62 each physics step until it touches terrain.
 * On contact it jumps to height 3 and depth 1, since MoveTowards moves 2 by at most 1 towards 5
 * and towards -8, and it stays there until contact ends.
 */
using UnityEngine;

public class CamCollision : MonoBehaviour
{
    bool collided = false;
    // Update is called once per frame
    void FixedUpdate()
    {
        if (!collided)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, 2f, -6.62f);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Terrain"))
        {
            collided = true;
            transform.localPosition = new Vector3(transform.localPosition.x, Mathf.MoveTowards(2f, 5f, 1f), Mathf.MoveTowards(2f, -8f, 1f));
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Terrain"))
        {
            collided = false;
        }
    }
}
