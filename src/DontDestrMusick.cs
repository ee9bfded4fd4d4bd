/*
 * Keeps one music object across scene loads: the first instance is remembered and any later
 * duplicate destroys itself.
 */
using UnityEngine;

public class DontDestrMusick : MonoBehaviour
{
    static DontDestrMusick _instansMusick;

    private void Awake()
    {
        if (!_instansMusick)
        {
            _instansMusick = this;
        }else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

    }
}
