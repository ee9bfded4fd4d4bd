using UnityEngine;

public class InventDoorKeys : MonoBehaviour
{
    // ключи от дверей: 0 - без замка, остальные пока ключ не взят
    public static bool[] keys = new bool[10] { true, false, false, false, false, false, false, false, false, false };
}
