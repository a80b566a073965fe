public class Constants
{
	public const float SCREEN_HEIGHT = 1136;
	// Extra height of a screen taller than the design's.
	public static float H_DIFF = 0;
	public static bool DEBUG_MODE = false;
}
