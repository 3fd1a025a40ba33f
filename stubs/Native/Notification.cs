// Stand-in for the native local notification bridge: schedules nothing; every call is recorded in calls.
using System.Collections.Generic;

public static class Notification
{
	public class Call
	{
		public string name;
		public string title;
		public string message;
		public long delay;
	}

	// Stand-in only: every call made, oldest first.
	public static readonly List<Call> calls = new List<Call>();

	public static void Setup() { calls.Add(new Call { name = "Setup" }); }
	public static void Cancel() { calls.Add(new Call { name = "Cancel" }); }
	public static void Play(string title, string message, long delay) { calls.Add(new Call { name = "Play", title = title, message = message, delay = delay }); }
}
