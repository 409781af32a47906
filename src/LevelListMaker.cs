using System.Collections.Generic;
using UnityEngine;

public class LevelListMaker : MonoBehaviour
{
	public GameObject levelIcon;

	/// <summary>That many active copies of the level icon, named by their place from 1.</summary>
	public List<GameObject> MakeList(int count)
	{
		List<GameObject> list = new List<GameObject>();
		for (int i = 0; i < count; i++)
		{
			GameObject go = (GameObject)Instantiate(levelIcon);
			go.transform.SetParent(transform, false);
			go.name = levelIcon.name + (i + 1);
			go.SetActive(true);
			list.Add(go);
		}
		return list;
	}
}
