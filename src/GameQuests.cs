using UnityEngine;
/// <summary>
/// Holds the inspector's quests and works out each quest's progress from the saved totals.
/// </summary>
public class GameQuests : MonoBehaviour
{
    public static GameQuests instance;

    /// The saved total that a quest counts: kills, head shots or medals.
    public enum QuestType { Kills, HeadShots, Medals }

    [System.Serializable]
    public class QuestInformation
    {
        public QuestType questType;
        public int target;
    }

    public QuestInformation[] allQuestsInformation;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public QuestInformation getSelectedQuestInformation(int index)
    {
        return allQuestsInformation[index];
    }

    /// <summary>
    /// Saves QuestCompleted plus the index as 1 once the counted total reaches the target, and
    /// returns the progress as "count/target", the count capped at the target.
    /// </summary>
    public string UpdateQuestCompletedStatus(int index, QuestType questType)
    {
        int target = allQuestsInformation[index].target;
        int count = System.Math.Min(PlayerPrefs.GetInt(SavedTotalKey(questType), 0), target);
        if (count >= target)
        {
            PlayerPrefs.SetInt(StaticKey.QuestCompleted + index, 1);
        }
        return count + "/" + target;
    }

    /// Updates every quest and returns, as text, how many are completed and not yet claimed.
    public string CalculatePendingReward()
    {
        int pending = 0;
        for (int i = 0; i < allQuestsInformation.Length; i++)
        {
            UpdateQuestCompletedStatus(i, allQuestsInformation[i].questType);
            if (PlayerPrefs.GetInt(StaticKey.QuestCompleted + i, 0) != 0 && PlayerPrefs.GetInt(StaticKey.RewardClaimed + i, 0) == 0)
            {
                pending++;
            }
        }
        return pending.ToString();
    }

    string SavedTotalKey(QuestType questType)
    {
        switch (questType)
        {
            case QuestType.Kills: return StaticKey.TotalEnemyKillShot;
            case QuestType.HeadShots: return StaticKey.TotalEnemyKillHeadShot;
            default: return StaticKey.TotalMedals;
        }
    }
}
