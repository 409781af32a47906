/*
 * A level record, filled field by field from game data by name.
 */
namespace GameDataEditor
{
	public class GDELevelDataData
	{
		public string Key;
		public string belongscene;
		public int nowStars;
		public bool isunlcok;
	}
}
