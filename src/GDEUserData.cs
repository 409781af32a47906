namespace GameDataEditor
{
	public class GDEUserData
	{
		public string Key;
		public int money;
		public string nowcar;
		public int nowlevel;
		/// <summary>The day the daily bonus was last collected, as yyyy-MM-dd.</summary>
		public string bonusday;
	}
}
