/*
 * One car's record; TryGetCustom fills its fields by name from the game data, turning stored keys
 * into GDEItemData objects for nowpaint, nowwheel and both lists.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
	public class GDECarData
	{
		public string Key;
		public string toshow;
		public string carname;
		public bool isunlcok;
		public int money;
		public string buycarneedrealmoney;
		public string buycarkeykey;
		public string fullUpdatekey;
		public int nowLevel;
		public int upDateMoney;
		public float speed;
		public float speedAdd;
		public float handl;
		public float handlAdd;
		public List<GDEItemData> paint_list;
		public List<GDEItemData> wheel_list;
		public GDEItemData nowpaint;
		public GDEItemData nowwheel;
	}
}
