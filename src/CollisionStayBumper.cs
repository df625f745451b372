/*
 * Reports terrain contact to the player's terrainStay flag. With saver set, the flag follows
 * contact: true on enter and while staying, false on exit. With saver cleared, each value is
 * inverted. Stay rewrites the flag every physics step while terrain is inside.
 */
using UnityEngine;

public class CollisionStayBumper : MonoBehaviour
{
    public PlayerHealth player;
    public bool saver = true;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Terrain"))
        {
            if (saver)
            {
                player.terrainStay = true;
            }
            else
            {
                player.terrainStay = false;
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Terrain"))
        {
            if (saver)
            {
                player.terrainStay = true;
            }
            else
            {
                player.terrainStay = false;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Terrain"))
        {
            if(saver)
            {
                player.terrainStay = false;
            }
            else
            {
                player.terrainStay = true;
            }
            
        }
    }
}
