/// <summary>
/// State shared by the scripts of the level in play. resetAll puts every value back to its start,
/// so that a replayed level starts again from its first tool.
/// </summary>
public static class AppConstants
{
	public static int toolsNum;
	public static bool level_Complete;
	public static bool cutPiece;
	public static bool LazerOn;
	public static bool BloodClean;
	public static bool handPointer;

	public static void resetAll ()
	{
		toolsNum = 0;
		level_Complete = false;
		cutPiece = false;
		LazerOn = false;
		BloodClean = false;
		handPointer = false;
	}
}
