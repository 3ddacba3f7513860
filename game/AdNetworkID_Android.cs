/// <summary>
/// Two string constants: the subject "Feedback" and the version "1.0".
/// </summary>
public class AdNetworkID_Android
{
	public const string EMAIL_SUBJECT = "Feedback";
	public const string EMAIL_VERSION = "1.0";
}
