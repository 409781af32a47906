using UnityEngine;
using GameDataEditor;

/// <summary>A scene on the level select map; a click lists its levels.</summary>
public class SceneSelectMap : MonoBehaviour
{
	public string sceneKey;
	public LevelSelect levelSelect;
	public GDESceneData nowScene;

	void Awake()
	{
		Main.Sington().GetGameDate().TryGetCustom(sceneKey, out nowScene);
	}

	public void OnClick()
	{
		levelSelect.ShowLevel(this);
	}
}
