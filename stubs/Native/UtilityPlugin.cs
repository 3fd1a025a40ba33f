// Stand-in for the native utility bridge: no other app is playing music.
public static class UtilityPlugin
{
	public static bool IsMusicPlaying() { return false; }
}
