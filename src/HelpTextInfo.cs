/// <summary>
/// A PredmetInfo with nothing added, so it only sets its text by index.
/// </summary>
public class HelpTextInfo : PredmetInfo
{
}
