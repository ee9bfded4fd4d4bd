/*
 * Exposes a single static int, Fanaric, readable and writable from anywhere.
 */
using UnityEngine;

[System.Serializable]
public class WiponThingHave : MonoBehaviour
{
    public static int Fanaric;

}
