/*
 * Keeps the stories set on the component, each an array of levels with a title, description,
 * sprite and cash and medal rewards. The first instance whose Awake runs stays in the static
 * instance field until that field is cleared.
 */
using UnityEngine;
/// <summary>
/// Holds the inspector's stories, each with its levels.
/// </summary>
public class GameData : MonoBehaviour
{
    public static GameData instance;

    [System.Serializable]
    public class LevelInformation
    {
        public string levelTitle;
        public string levelDescription;
        public Sprite levelSprite;
        public int levelCashReward;
        public int levelMedalReward;
    }

    [System.Serializable]
    public class StoryInformation
    {
        public LevelInformation[] allLevelInformation;
    }

    public StoryInformation[] allStoryInformation;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
}
