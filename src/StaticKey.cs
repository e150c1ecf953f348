/// <summary>
/// The PlayerPrefs keys of the saved values; each key is its own name. Per-item values add an index
/// to the key (e.g. StaticKey.QuestCompleted + i).
/// </summary>
public class StaticKey
{
    public const string Medal = "Medal";
    public const string Cash = "Cash";
    public const string Star = "Star";
    /// <summary>
    /// Takes a quest index as suffix; a nonzero value keeps that quest out of
    /// CalculatePendingReward's count.
    /// </summary>
    public const string RewardClaimed = "RewardClaimed";
    /// <summary>
    /// Takes a quest index as suffix; UpdateQuestCompletedStatus sets it to 1 once the counted
    /// total reaches the target.
    /// </summary>
    public const string QuestCompleted = "QuestCompleted";
    public const string TotalEnemyKillShot = "TotalEnemyKillShot";
    public const string TotalEnemyKillHeadShot = "TotalEnemyKillHeadShot";
    public const string ShotAccuracy = "ShotAccuracy";
    public const string LongestShot = "LongestShot";
    public const string GamePlayTime = "GamePlayTime";
    /// <summary>
    /// The total that Medals quests count.
    /// </summary>
    public const string TotalMedals = "TotalMedals";
    public const string Grenade = "Grenade";
    public const string Armor = "Armor";
    public const string LastWeaponSelectInInventory = "LastWeaponSelectInInventory";
    public const string ItemBuyStatus = "ItemBuyStatus";
    public const string PrimaryWeapon = "PrimaryWeapon";
    public const string SecondaryWeapon = "SecondaryWeapon";
    public const string LastStoryIndex = "LastStoryIndex";
    /// <summary>
    /// Takes the story index as prefix: with story 1 current, LevelButtonClicked saves under
    /// "1LastLevelIndex".
    /// </summary>
    public const string LastLevelIndex = "LastLevelIndex";
    public const string StoryLevelCompleted = "StoryLevelCompleted";
    /// <summary>
    /// The tests use the story index as prefix and the level index as suffix, e.g.
    /// "1StoryLevelStars0".
    /// </summary>
    public const string StoryLevelStars = "StoryLevelStars";
    public const string SoundOnOff = "SoundOnOff";
    public const string MusicOnOff = "MusicOnOff";
    public const string GraphicHighLow = "GraphicHighLow";
    public const string AutoFireOnOff = "AutoFireOnOff";
    public const string AIMSensitivity = "AIMSensitivity";
}
