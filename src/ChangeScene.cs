using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>Changes to a scene after a fade of the given seconds.</summary>
public class ChangeScene : MonoBehaviour
{
	public string scene;

	public static void StartChange(string scene, float seconds)
	{
		ChangeScene change = new GameObject("ChangeScene").AddComponent<ChangeScene>();
		change.scene = scene;
		FadeEffect.DoFade(seconds, change.gameObject, "Change", 0);
	}

	void Change()
	{
		SceneManager.LoadScene(scene);
	}
}
