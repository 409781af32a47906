using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>The loading scene's loader: it loads the scene asked for; value is the load's progress, 0..1.</summary>
public class Loading : MonoBehaviour
{
	static string nextScene;
	AsyncOperation operation;

	public float value
	{
		get { return operation == null ? 0 : operation.progress; }
	}

	public static void LoadScene(string scene, string loadingScene)
	{
		nextScene = scene;
		SceneManager.LoadScene(loadingScene);
	}

	void Start()
	{
		operation = SceneManager.LoadSceneAsync(nextScene);
	}
}
