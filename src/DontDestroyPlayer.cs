/*
 * Keeps exactly one player object across scene loads: the first instance registers itself, and
 * later ones destroy their GameObject.
 */
using UnityEngine;

public class DontDestroyPlayer : MonoBehaviour
{
    static DontDestroyPlayer _instansPlayer;

    private void Awake()
    {
        if (!_instansPlayer)
        {
            _instansPlayer = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

    }
}
