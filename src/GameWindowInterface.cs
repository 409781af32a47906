using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;

public enum GameWindow
{
	DailyBonus,
	LevelSelect,
	Shop
}

/// <summary>
/// A window of the game. Each registers itself when it wakes and starts hidden; the ones shown
/// are closed again last first.
/// </summary>
public class GameWindowInterface : MonoBehaviour
{
	public GameWindow window;
	static List<GameWindowInterface> windows = new List<GameWindowInterface>();
	static List<GameWindowInterface> opened = new List<GameWindowInterface>();

	void Awake()
	{
		windows.Add(this);
		gameObject.SetActive(false);
	}

	public static void OpenWindow(GameWindow window, bool isSound = true)
	{
		foreach (GameWindowInterface w in windows)
		{
			if (w && w.window == window)
			{
				w.gameObject.SetActive(true);
				opened.Remove(w);
				opened.Add(w);
			}
		}
		if (isSound)
			MasterAudio.PlaySound("Menu_Click01");
	}

	/// <summary>Hides the last window shown that is still open; false when none is.</summary>
	public static bool CloseLastWindow()
	{
		for (int i = opened.Count - 1; i >= 0; i--)
		{
			GameWindowInterface w = opened[i];
			opened.RemoveAt(i);
			if (w && w.gameObject.activeSelf)
			{
				w.gameObject.SetActive(false);
				return true;
			}
		}
		return false;
	}
}
