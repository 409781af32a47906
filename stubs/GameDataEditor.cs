// Stand-in for the Game Data Editor plug-in's runtime: reads the JSON data file and turns stored
// items into their schema classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace GameDataEditor
{
	public class GDEDataManager
	{
		/// <summary>One entry per item key; each item is its field names and values, its schema in "_gdeSchema".</summary>
		public static Dictionary<string, object> DataDictionary = new Dictionary<string, object>();

		public static bool Init(string filePath)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "Resources", filePath + ".txt");
			if (!File.Exists(path))
				return false;
			DataDictionary = new Dictionary<string, object>();
			foreach (KeyValuePair<string, Dictionary<string, object>> item in JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, object>>>(File.ReadAllText(path)))
				DataDictionary.Add(item.Key, item.Value);
			return true;
		}
	}

	public static class DictionaryExtensions
	{
		static Dictionary<object, object> made = new Dictionary<object, object>();
		static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>The same stored item always gives back the same object, so changes to it last.</summary>
		public static bool TryGetCustom<TKey, TValue, TCustom>(this Dictionary<TKey, TValue> dict, TKey key, out TCustom custom)
		{
			custom = (TCustom)Custom(dict, key, typeof(TCustom));
			return custom != null;
		}

		static object Custom(IDictionary dict, object key, Type type)
		{
			if (!dict.Contains(key))
				return null;
			object custom;
			if (made.TryGetValue(dict[key], out custom))
				return custom;
			custom = Activator.CreateInstance(type);
			made[dict[key]] = custom;
			type.GetField("Key").SetValue(custom, key);
			foreach (KeyValuePair<string, object> field in (Dictionary<string, object>)dict[key])
			{
				FieldInfo f = type.GetField(field.Key);
				JsonElement value = (JsonElement)field.Value;
				if (f == null)
					continue;
				Type itemType = f.FieldType.IsGenericType ? f.FieldType.GetGenericArguments()[0] : f.FieldType;
				if (itemType.GetField("Key") == null)
				{
					f.SetValue(custom, value.Deserialize(f.FieldType, options));
				}
				else if (itemType == f.FieldType)
				{
					f.SetValue(custom, Custom(dict, value.GetString(), itemType));
				}
				else
				{
					IList list = (IList)Activator.CreateInstance(f.FieldType);
					foreach (JsonElement k in value.EnumerateArray())
						list.Add(Custom(dict, k.GetString(), itemType));
					f.SetValue(custom, list);
				}
			}
			return custom;
		}
	}
}
