using UnityEngine;

/// <summary>
/// Sits on LoadingObject and loads the level that GuiTemp and LevelButton name on the UnityPro path.
/// </summary>
public class LevelLoader : MonoBehaviour
{
	void LoadNextLevel(string levelName)
	{
		Application.LoadLevelAsync(levelName);
	}
}
