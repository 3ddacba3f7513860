/// <summary>
/// Static fields shared by every script; scene loads never reset them.
/// </summary>
public class GameConstants
{
	public static int currentCheckPoint;
	public static bool inGame;
	public static bool wasInGamePlay;
	public static int AdShowTime;
}
