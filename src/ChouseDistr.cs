/// <summary>
/// An enum with two values, _Stay and _Destroy, in that order.
/// </summary>
public enum ChouseDistr
{
    _Stay,
    _Destroy
}
