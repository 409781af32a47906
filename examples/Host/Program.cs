// The start: loads a scene of the game, as Unity would, then reads typed commands, one a line:
// "PATH METHOD", "key K", "wait S", "show" and "show PATH".
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Program
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "Garage");
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>Registers the scenes, loads one at the end of a frame and runs its first frame.</summary>
	public static void Start(string scene)
	{
		Scenes.Register();
		SceneManager.LoadScene(scene);
		SceneManager.RunFrame();
		SceneManager.RunFrame();
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		KeyCode key;
		float seconds;
		if (words.Length == 0)
			return;
		if (words[0] == "show" && words.Length == 1)
		{
			Console.WriteLine("scene: " + SceneManager.GetActiveScene().name + ", cash: " + global::Main.Sington().GetUserData().money);
			foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
				Console.WriteLine(text.gameObject.Path() + ": " + text.text);
			foreach (Slider slider in UnityEngine.Object.FindObjectsOfType<Slider>())
				Console.WriteLine(slider.gameObject.Path() + ": " + slider.value);
		}
		else if (words[0] == "key")
		{
			if (words.Length != 2 || !Enum.TryParse(words[1], out key))
			{
				Console.WriteLine("unknown key: " + line);
				return;
			}
			Input.SetKeyDown(key);
			SceneManager.RunFrame();
		}
		else if (words[0] == "wait")
		{
			if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				Console.WriteLine("unknown time: " + line);
			else
				for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
					SceneManager.RunFrame();
		}
		else if (words.Length == 2)
		{
			bool show = words[0] == "show";
			string path = show ? words[1] : words[0];
			GameObject target = GameObject.Find(path);
			if (target == null)
				Console.WriteLine("no active object " + path);
			else if (show)
				Show(target);
			else
			{
				target.SendMessage(MenuMethod(target, words[1]), words[1].StartsWith("OnTrigger") ? new Collider() : null);
				SceneManager.RunFrame();
			}
		}
		else
			Console.WriteLine("unknown command: " + line);
	}

	/// <summary>The method behind an editor context menu item of that name, else the name itself.</summary>
	static string MenuMethod(GameObject target, string name)
	{
		foreach (Component c in target.GetComponents<Component>())
		{
			foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				ContextMenuAttribute menu = m.GetCustomAttribute<ContextMenuAttribute>();
				if (menu != null && menu.menuItem == name)
					return m.Name;
			}
		}
		return name;
	}

	static void Show(GameObject target)
	{
		foreach (Component c in target.GetComponents<Component>())
		{
			Console.WriteLine(c.GetType().Name);
			foreach (FieldInfo f in c.GetType().GetFields())
				Console.WriteLine("  " + f.Name + " = " + Value(f.GetValue(c)));
			foreach (PropertyInfo p in c.GetType().GetProperties())
				Console.WriteLine("  " + p.Name + " = " + Value(p.GetValue(c)));
		}
	}

	/// <summary>A value as text: lists item by item, game data by its key.</summary>
	static string Value(object value)
	{
		IEnumerable list = value as IEnumerable;
		if (value == null)
			return "null";
		if (list != null && !(value is string))
		{
			string items = "";
			foreach (object item in list)
				items += (items == "" ? "" : ", ") + Value(item);
			return "[" + items + "]";
		}
		FieldInfo key = value.GetType().GetField("Key");
		return key != null ? (string)key.GetValue(value) : value.ToString();
	}
}
