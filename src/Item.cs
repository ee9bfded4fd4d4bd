/*
 * Items the player's hand can point at, and locks. Take marks the hand active and, only on the
 * frame E goes down, destroys the item and returns true. The caller then records the pickup in a
 * static: the level key count, a door key flag or the flashlight. ZamokOk shows the hand or the
 * lock depending on whether the door's key is held.
 */
using UnityEngine;

public enum ChouseMove
{
    _Moved,
    _Wipon,
    _Key,
    _Fanarik,
    _KeyLevel,
    _DragDrop
}

public class Item : MonoBehaviour
{
    public ChouseMove _choseMove;
    public int TextIndex = -1;
    public int TextHelp = -1;
    public int keyIndex;

    /// <summary>
    /// рука на предмете, по E предмет взят
    /// </summary>
    bool Take()
    {
        ActivHand._BoolHActive = true;
        if (Input.GetKeyDown(KeyCode.E))
        {
            Destroy(gameObject);
            return true;
        }
        return false;
    }

    public void wiponhave()
    {
        Take();
    }

    public void KeyLevel()
    {
        if (Take())
        {
            AllScore._leveltimeKey++;
        }
    }

    public void KeyOk()
    {
        if (Take())
        {
            InventDoorKeys.keys[keyIndex] = true;
        }
    }

    public void Fanar()
    {
        if (Take())
        {
            WiponThingHave.Fanaric = 1;
        }
    }

    public void ZamokOk()
    {
        if (InventDoorKeys.keys[keyIndex] == true)
        {
            ActivHand._BoolHActive = true;
            ActivHand._BoolZamok = false;
        }
        else
        {
            ActivHand._BoolHActive = false;
            ActivHand._BoolZamok = true;
        }
    }
}
