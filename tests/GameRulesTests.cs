/*
 * Checks the quest and inventory rules on bare components, without the menu scene: quest progress
 * with its cap and completion flag, the count of unclaimed rewards, and each slot's default
 * weapon. Quests clears PlayerPrefs and gives every quest a target of 10, so each quest test
 * starts from no saved values.
 */
using UnityEngine;
using Xunit;
using static GameQuests;

// The tests share PlayerPrefs and the singletons.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameRulesTests
{
    static GameQuests Quests(params QuestType[] types)
    {
        PlayerPrefs.DeleteAll();
        GameQuests quests = new GameObject("quests").AddComponent<GameQuests>();
        // Each quest's index in this array is the suffix of its QuestCompleted and RewardClaimed
        // keys.
        quests.allQuestsInformation = System.Array.ConvertAll(types, type => new QuestInformation { questType = type, target = 10 });
        return quests;
    }

    [Fact]
    public void QuestProgressCountsItsOwnTotalAndSavesCompletionAtTheTarget()
    {
        GameQuests quests = Quests(QuestType.Kills, QuestType.HeadShots, QuestType.Medals);
        PlayerPrefs.SetInt(StaticKey.TotalEnemyKillShot, 4);
        PlayerPrefs.SetInt(StaticKey.TotalEnemyKillHeadShot, 12);
        PlayerPrefs.SetInt(StaticKey.TotalMedals, 10);

        // Kills, 4 against 10: below target, so no completion flag is saved and the read falls
        // back to 0.
        Assert.Equal("4/10", quests.UpdateQuestCompletedStatus(0, QuestType.Kills));
        Assert.Equal(0, PlayerPrefs.GetInt(StaticKey.QuestCompleted + 0));
        // 12 head shots are capped at the target, giving "10/10" and setting QuestCompleted1.
        Assert.Equal("10/10", quests.UpdateQuestCompletedStatus(1, QuestType.HeadShots));
        Assert.Equal(1, PlayerPrefs.GetInt(StaticKey.QuestCompleted + 1));
        Assert.Equal("10/10", quests.UpdateQuestCompletedStatus(2, QuestType.Medals));
        Assert.Equal(1, PlayerPrefs.GetInt(StaticKey.QuestCompleted + 2));
    }

    [Fact]
    public void PendingRewardCountsCompletedQuestsNotYetClaimed()
    {
        GameQuests quests = Quests(QuestType.Kills, QuestType.Kills, QuestType.Kills, QuestType.HeadShots);
        PlayerPrefs.SetInt(StaticKey.TotalEnemyKillShot, 10);
        PlayerPrefs.SetInt(StaticKey.RewardClaimed + 1, 1);

        // Quests 0 to 2 count kills, 10 of 10, so all three complete; quest 1 is claimed and quest
        // 3 has no head shots, leaving 2.
        Assert.Equal("2", quests.CalculatePendingReward());
    }

    [Fact]
    public void SlotDefaultsAreTheFirstWeaponOfEachGunType()
    {
        GameInventory inventory = new GameObject("inventory").AddComponent<GameInventory>();
        inventory.allInventoryInformation = System.Array.ConvertAll(
            new[] { InventoryGame.gunType.Secondary, InventoryGame.gunType.Primary, InventoryGame.gunType.Secondary, InventoryGame.gunType.Primary },
            type => new GameInventory.InventoryInformation { gunType = type });

        // Index 0 is Secondary, so the first Primary is at 1 while the first Secondary is at 0.
        Assert.Equal(1, inventory.PrimaryWeaponIndex());
        Assert.Equal(0, inventory.SecondaryWeaponIndex());
    }
}
