// Stand-in for Prime31's Play Game Services plug-in: never signed in; requests that wait for an answer fail synchronously.
using System;

namespace Prime31
{
	public enum GPGSnapshotConflictPolicy { MostRecentlyModified }

	public class GPGSnapshot
	{
		public byte[] snapshotData;
	}

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;
		public static event Action saveSnapshotSucceededEvent;
		public static event Action<string> saveSnapshotFailedEvent;
		public static event Action<GPGSnapshot> loadSnapshotSucceededEvent;
		public static event Action<string> loadSnapshotFailedEvent;

		internal static void RaiseAuthenticationFailed(string error) { authenticationFailedEvent?.Invoke(error); }
		internal static void RaiseSaveSnapshotFailed(string error) { saveSnapshotFailedEvent?.Invoke(error); }
		internal static void RaiseLoadSnapshotFailed(string error) { loadSnapshotFailedEvent?.Invoke(error); }
	}

	public static class PlayGameServices
	{
		const string NOT_SIGNED_IN = "not signed in";

		public static void authenticate() { GPGManager.RaiseAuthenticationFailed(NOT_SIGNED_IN); }
		public static void signOut() {}
		public static bool isSignedIn() { return false; }
		public static void saveSnapshot(string fileName, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy policy) { GPGManager.RaiseSaveSnapshotFailed(NOT_SIGNED_IN); }
		public static void loadSnapshot(string fileName) { GPGManager.RaiseLoadSnapshotFailed(NOT_SIGNED_IN); }
		public static void deleteSnapshot(string fileName) {}
		public static void showSnapshotList(int maxSnapshots, string title, bool allowAdd, bool allowDelete) {}
	}
}
