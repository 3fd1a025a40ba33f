// Stand-in for NGUI's EventDelegate: a callback kept in a list and run by Execute.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback f_callback;

	public EventDelegate(Callback callback) { f_callback = callback; }

	public void Execute() { f_callback?.Invoke(); }

	// Adds the callback unless the list already holds it; returns its entry.
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		var found = list.Find(d => d.f_callback == callback);
		if (found != null) return found;
		var del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		return Add(list, callback);
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (var del in list.ToArray()) del.Execute();
	}
}
