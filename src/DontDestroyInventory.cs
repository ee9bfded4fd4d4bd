/*
 * Keeps a single inventory object across scene loads: the first Awake claims the static slot, and
 * later copies destroy themselves.
 */
using UnityEngine;
using UnityEngine.UI;

public class DontDestroyInventory : MonoBehaviour
{

    static DontDestroyInventory _instansInventory;

    private void Awake()
    {

        if (!_instansInventory)
        {
            _instansInventory = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

    }
}
