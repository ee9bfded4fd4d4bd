/*
 * Keeps one menu object alive across scene changes: the first instance is kept and every later
 * duplicate is destroyed.
 */
using UnityEngine;

public class DontDestroyMenu : MonoBehaviour {

    static DontDestroyMenu _instansMenu;

    private void Awake()
    {
        if (!_instansMenu)
        {
            _instansMenu = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

    }

}
