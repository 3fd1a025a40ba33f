namespace Evlelia {
	/// <summary>
	/// メッセージイベントの情報.
	/// </summary>
	public class MessageEventInfo : EventInfo {
	};
};
