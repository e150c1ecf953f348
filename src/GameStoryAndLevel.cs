using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Handles the clicks on the level buttons that UpdateUI builds.
/// </summary>
public class GameStoryAndLevel : MonoBehaviour
{
    public static GameStoryAndLevel instance;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Saves the clicked level (its button is named after its index) as the current story's last
    /// level, under the key UpdateUI reads, and refreshes the story and level screen.
    /// </summary>
    public void LevelButtonClicked()
    {
        int levelIndex = int.Parse(EventSystem.current.currentSelectedGameObject.name);
        PlayerPrefs.SetInt(PlayerPrefs.GetInt(StaticKey.LastStoryIndex, 0).ToString() + StaticKey.LastLevelIndex, levelIndex);
        UpdateUI.instance.GameStoryAndLevleScreenUI();
    }
}
