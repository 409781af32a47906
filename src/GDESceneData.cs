/*
 * A scene record holding only its Key from the game data.
 */
namespace GameDataEditor
{
	public class GDESceneData
	{
		public string Key;
	}
}
