using System.Collections.Generic;
using GameDataEditor;

public class Main
{
	static Main single;

	/// <summary>Loads the game data the first time.</summary>
	public static Main Sington()
	{
		if (single == null)
		{
			single = new Main();
			GDEDataManager.Init("gde_data");
		}
		return single;
	}

	/// <summary>The keys of the items of that schema, in data file order.</summary>
	public List<string> GetKeysBySchema(string schema)
	{
		List<string> keys = new List<string>();
		foreach (KeyValuePair<string, object> item in GDEDataManager.DataDictionary)
		{
			if (((Dictionary<string, object>)item.Value)["_gdeSchema"].ToString() == schema)
				keys.Add(item.Key);
		}
		return keys;
	}

	public GDEUserData GetUserData()
	{
		GDEUserData user;
		GetGameDate().TryGetCustom("User", out user);
		return user;
	}

	public Dictionary<string, object> GetGameDate()
	{
		return GDEDataManager.DataDictionary;
	}
}
