// Stand-in for the native permission bridge: every permission is granted unless the start sets granted to false.
public static class PermissionController
{
	// Stand-in only: the answer to every permission asked.
	public static bool granted = true;

	public static bool HasPermission(string permission) { return granted; }
}
