/*
 * When the player enters the trigger, this may destroy its own object, depending on _chousedistr,
 * and then invokes the inspector event.
 */
using UnityEngine;
using UnityEngine.Events;

public class Reaction : MonoBehaviour
{
    public ChouseDistr _chousedistr;
    public UnityEvent m_MyEvent;

    // Use this for initialization
    void Start()
    {

    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Destroy is deferred to the end of the frame, so the event still fires after React.
            React();
            if (m_MyEvent != null)
                m_MyEvent.Invoke();
        }
    }

    void React()
    {
        if (_chousedistr == ChouseDistr._Destroy)
            Destroy(gameObject);
    }
}
