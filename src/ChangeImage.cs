using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>A tab of a group: the tab of the chosen state looks selected, the others plain.</summary>
public class ChangeImage : MonoBehaviour
{
	public string group;
	public string state;
	static List<ChangeImage> tabs = new List<ChangeImage>();

	void Awake()
	{
		tabs.Add(this);
	}

	public static void ChangeImageState(string group, string state)
	{
		foreach (ChangeImage tab in tabs)
		{
			if (tab && tab.group == group)
				tab.GetComponent<Image>().color = tab.state == state ? Color.white : Color.gray;
		}
	}
}
