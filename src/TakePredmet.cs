/*
 * Each frame casts a ray forward from the main camera up to _MaxDistance, ignoring layer 13, and
 * passes the hit to whichever interaction component it carries. A SkaffDoorOpen takes precedence
 * and gets Reaction called. Otherwise an Item's action is chosen by its _choseMove value, and its
 * TextIndex drives the info text. The ActivHand static flags drive the hand, lock and F-key
 * prompts and are cleared when nothing interactive is hit.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public class TakePredmet : MonoBehaviour
{

    public float _MaxDistance;
    Item _item;
    Ray ray;
    RaycastHit hit;
    PredmetInfo _predinf;
    HelpTextInfo _helptextinfo;
    public GameObject textinfo;

    SkaffDoorOpen _shkafdoor;
    // Use this for initialization
    void Start()
    {
        // Found by name once. Update calls SetActive on it every frame, so the scene needs an
        // object named Text_Info.
        textinfo = GameObject.Find("Text_Info");
        _predinf = textinfo.GetComponent<PredmetInfo>();
    }


    // Update is called once per frame
    void Update()
    {
        Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * _MaxDistance, Color.green);
        ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
        // 1 << 13 selects layer 13. Inverting it sets every bit except bit 13, so the ray hits all
        // layers but that one.
        int layerMask = 1 << 13;
        layerMask = ~layerMask;
        if (Physics.Raycast(ray, out hit, _MaxDistance, layerMask))
        {

            _item = hit.collider.GetComponent<Item>();
            _shkafdoor = hit.collider.GetComponent<SkaffDoorOpen>();

            // A door component wins over an Item on the same collider; Reaction itself checks the
            // E key and the lock.
            if(_shkafdoor != null)
            {
                ActivHand._BoolHActive = true;
                ActivHand._BoolFKey = false;
                _shkafdoor.Reaction();
            }
            else
            if (_item != null)
            {
               
                // These are separate ifs, but _choseMove holds one value, so at most one action
                // call runs.
                if (_item._choseMove == ChouseMove._Wipon)
                {
                    _item.wiponhave();

                }
                if (_item._choseMove == ChouseMove._Moved)
                {
                    _item.ZamokOk();

                }
                if (_item._choseMove == ChouseMove._Key)
                {
                    _item.KeyOk();

                }
                if(_item._choseMove == ChouseMove._Fanarik)
                {
                    _item.Fanar();
                }
                if(_item._choseMove == ChouseMove._KeyLevel)
                {
                    _item.KeyLevel(); 
                }
               
                // A negative TextIndex hides the info text for this item.
                if(_item.TextIndex >= 0)
                {
                    if (_predinf != null)
                    {
                        textinfo.SetActive(true);
                        _predinf.looktext(_item.TextIndex);
                    }
                }else
                {
                    textinfo.SetActive(false);
                }

                                                
                if(_item.TextHelp >= 0)
                {
                    if(_helptextinfo != null)
                    { 
                    _helptextinfo.looktext(_item.TextHelp);
                    }
                }
                // Only DragDrop items raise the F-key flag; every other item clears it after its
                // action call.
                if (_item._choseMove == ChouseMove._DragDrop)
                {
                    ActivHand._BoolFKey = true;
                }
                else
                {
                    ActivHand._BoolFKey = false;
                }
            }
            else
            {
                // Hit something with neither component: clear all prompt flags and hide the text.
                ActivHand._BoolHActive = false;
                ActivHand._BoolZamok = false;
                ActivHand._BoolFKey = false;
                textinfo.SetActive(false);
            }
        }
        else
        {
            ActivHand._BoolHActive = false;
            ActivHand._BoolZamok = false;
            ActivHand._BoolFKey = false;
            textinfo.SetActive(false);
        }

    }

}
