/*
 * Lets objects tagged Player or Enemy pass through the terrain while inside this trigger by
 * turning off their collisions with the TerrainCollider. Collisions are turned back on when the
 * object leaves.
 */
using UnityEngine;

public class TerrainHole : MonoBehaviour
{
    public TerrainCollider tCollider;

    void Start()
    {

    }

    void OnTriggerEnter(Collider c)
    {
        // The terrain collider is looked up again on each entry, and the exit handler reuses the
        // last one found.
        tCollider = GameObject.FindGameObjectWithTag("Terrain").GetComponent<TerrainCollider>();

        if (c.tag == "Player" && tCollider != null)
        {
            Physics.IgnoreCollision(c, tCollider, true);
        }

        if (c.tag == "Enemy" && tCollider != null)
        {
            Physics.IgnoreCollision(c, tCollider, true);
        }
    }

    void OnTriggerExit(Collider c)
    {
        if (c.tag == "Player" && tCollider != null)
        {
            Physics.IgnoreCollision(c, tCollider, false);
        }

        if (c.tag == "Enemy" && tCollider != null)
        {
            Physics.IgnoreCollision(c, tCollider, false);
        }
    }
}
