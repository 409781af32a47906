/*
 * Holds one shared question window: Awake keeps the instance and hides it, AddInfo fills the text
 * and stores the target and method names, and OnYes or OnNo hide it before sending. A second
 * AddInfo before an answer replaces the first.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

/// <summary>The question window: Yes sends yesMethod to the target, No sends noMethod when one is given.</summary>
public class InfoWindowsCtrl : MonoBehaviour
{
	public Text info;
	GameObject target;
	string yesMethod;
	string noMethod;
	static InfoWindowsCtrl single;

	void Awake()
	{
		single = this;
		gameObject.SetActive(false);
	}

	public static void AddInfo(GameObject target, string text, string yesMethod, bool isSound = true, string noMethod = null)
	{
		single.target = target;
		single.yesMethod = yesMethod;
		single.noMethod = noMethod;
		single.info.text = text;
		single.gameObject.SetActive(true);
		if (isSound)
			MasterAudio.PlaySound("Menu_Click01");
	}

	public void OnYes()
	{
		gameObject.SetActive(false);
		target.SendMessage(yesMethod);
	}

	public void OnNo()
	{
		gameObject.SetActive(false);
		if (noMethod != null)
			target.SendMessage(noMethod);
	}
}
