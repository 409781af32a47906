using System;
using DarkTonic.MasterAudio;

/// <summary>The daily bonus window: its collect button gives the bonus once a day.</summary>
public class DailyBonusCtrl : GameWindowInterface
{
	public int bonus = 500;

	static string Today()
	{
		return DateTime.Today.ToString("yyyy-MM-dd");
	}

	public static bool IsGot()
	{
		return Main.Sington().GetUserData().bonusday == Today();
	}

	public void OnCollect()
	{
		if (!IsGot())
		{
			Main.Sington().GetUserData().money += bonus;
			Main.Sington().GetUserData().bonusday = Today();
			MasterAudio.PlaySound("Buy");
		}
		gameObject.SetActive(false);
	}
}
