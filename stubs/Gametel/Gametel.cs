// Stand-in for the Gametel game pad plug-in: no pad is connected, so no key is ever held.
public static class Gametel
{
	public static void RegisterConnectionEvent(string objectName) {}
	public static void UnregisterConnectionEvent(string objectName) {}
	public static bool GetKey(int key) { return false; }
}
