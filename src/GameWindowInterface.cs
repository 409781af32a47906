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
/// A window of the game. Each registers itself when it wakes and starts hidden; the open ones
/// close again last shown first.
/// </summary>
public class GameWindowInterface : MonoBehaviour
{
	public GameWindow window;
	int shownAt;
	static int shows;
	static List<GameWindowInterface> windows = new List<GameWindowInterface>();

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
				w.shownAt = ++shows;
			}
		}
		if (isSound)
			MasterAudio.PlaySound("Menu_Click01");
	}

	/// <summary>Hides the open window shown last; false when none is open.</summary>
	public static bool CloseLastWindow()
	{
		GameWindowInterface last = null;
		foreach (GameWindowInterface w in windows)
		{
			if (w && w.gameObject.activeSelf && (last == null || w.shownAt > last.shownAt))
				last = w;
		}
		if (last == null)
			return false;
		last.gameObject.SetActive(false);
		return true;
	}
}
