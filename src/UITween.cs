using System.Collections.Generic;
using UnityEngine;

/// <summary>A UI element shown and hidden by its object's name; shown tells how it starts.</summary>
public class UITween : MonoBehaviour
{
	public bool shown = true;
	static Dictionary<string, UITween> tweens = new Dictionary<string, UITween>();

	void Awake()
	{
		tweens[gameObject.name] = this;
		gameObject.SetActive(shown);
	}

	public static void ShowTween(string name)
	{
		SetShown(name, true);
	}

	public static void HideTween(string name)
	{
		SetShown(name, false);
	}

	static void SetShown(string name, bool shown)
	{
		UITween tween;
		if (tweens.TryGetValue(name, out tween) && tween)
			tween.gameObject.SetActive(shown);
	}
}
