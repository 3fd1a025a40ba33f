// Stand-in for the native utility bridge: no other app is playing music unless a test says so.
public static class UtilityPlugin
{
	public static bool musicPlaying;
	public static bool IsMusicPlaying() { return musicPlaying; }
}
