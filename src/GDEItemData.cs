/*
 * Item record used in a car's paint and wheel lists, named by Key.
 */
using UnityEngine;

namespace GameDataEditor
{
	public class GDEItemData
	{
		public string Key;
		public bool isunlcok;
		public int money;
		public Color paintcolor;
		public string icon;

		public GDEItemData()
		{
		}

		public GDEItemData(string key)
		{
			Key = key;
		}
	}
}
