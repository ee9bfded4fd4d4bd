using UnityEngine;

/// <summary>
/// Every callback here is empty, so entering its trigger has no effect.
/// </summary>
public class HelpTrigerInfo : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnTriggerEnter(Collider other)
    {
        
    }
}
