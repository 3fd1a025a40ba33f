// Stand-in for Prime31's Play Game Services plug-in: never signed in, unless a test signs in; requests that wait for an answer are answered synchronously.
using System;
using System.Collections.Generic;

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

		internal static void RaiseAuthenticationSucceeded(string playerId) { authenticationSucceededEvent?.Invoke(playerId); }
		internal static void RaiseAuthenticationFailed(string error) { authenticationFailedEvent?.Invoke(error); }
		internal static void RaiseSaveSnapshotSucceeded() { saveSnapshotSucceededEvent?.Invoke(); }
		internal static void RaiseSaveSnapshotFailed(string error) { saveSnapshotFailedEvent?.Invoke(error); }
		internal static void RaiseLoadSnapshotFailed(string error) { loadSnapshotFailedEvent?.Invoke(error); }
	}

	public static class PlayGameServices
	{
		const string NOT_SIGNED_IN = "not signed in";

		static bool f_signedIn;

		// The snapshots saved while signed in, by file name.
		public static readonly Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]>();

		public static void authenticate()
		{
			if (f_signedIn) GPGManager.RaiseAuthenticationSucceeded("player");
			else GPGManager.RaiseAuthenticationFailed(NOT_SIGNED_IN);
		}
		public static void signOut() { f_signedIn = false; }
		public static bool isSignedIn() { return f_signedIn; }
		public static void saveSnapshot(string fileName, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy policy)
		{
			if (!f_signedIn) { GPGManager.RaiseSaveSnapshotFailed(NOT_SIGNED_IN); return; }
			snapshots[fileName] = (byte[])data.Clone();
			GPGManager.RaiseSaveSnapshotSucceeded();
		}
		public static void loadSnapshot(string fileName) { GPGManager.RaiseLoadSnapshotFailed(NOT_SIGNED_IN); }
		public static void deleteSnapshot(string fileName) {}
		public static void showSnapshotList(int maxSnapshots, string title, bool allowAdd, bool allowDelete) {}

		// Stand-in only: signs in, as a player would on the device; signOut signs out again.
		public static void TestSignIn() { f_signedIn = true; }
	}
}
