namespace Evlelia
{
	/// <summary>
	/// Names for text numbers, and for the maps and prefab parts that the shop names.
	/// </summary>
	public partial class Data : Object
	{
		/// <summary>
		/// System text numbers (the システムテキスト sheet).
		/// </summary>
		public enum GameTextList
		{
			textInitSetting21	= 1370,		// tutorial skip question
			textInitSetting22	= 1371,		// start announcement after a fast clear
		}

		/// <summary>
		/// System text numbers (the システムテキスト sheet).
		/// </summary>
		public enum TextNo
		{
			ButtonNewGame		= 1760,
			PostFacebookText	= 1770,
			TwitterMessage		= 1771,
			TwitterHashTag		= 1772,
			ReviewRequest		= 1700,
			ReviewSelect		= 1710,
			ToAddress			= 1720,
			MailTitle			= 1721,
			MailBody_Star_1		= 1722,
			MailBody_Star_2		= 1723,
			MailBody_Star_3		= 1724,
			ReviewAnswered		= 1730,
			RewardSelect		= 1750,
			RewardSelectA		= 1751,
			RewardSelectB		= 1752,
		}

		// the maps whose save point the shop refreshes after a purchase
		public const int UNDERGROUND_56_MAP_NO		= 200560;
		public const int ATOL_5_MAP_NO				= 200050;
		public const int DANGEROUSARE_10_MAP_NO		= 200100;
		public const int LABORATORY_56_MAP_NO		= 201560;

		// the animation and the part that the shop names in its prefab
		public const string ANM_WAIT					= "wait";
		public const string ANM_CURSOR					= "cursor";
	}
}
