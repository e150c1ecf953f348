/*
 * Drives the menu scene from MenuScene.Load through UpdateUI's screen methods and checks the
 * widgets they set. Scene clears PlayerPrefs and the static instances before loading, so each
 * component's Awake, which only fills an empty instance, takes the new scene's object. Saved
 * values are written before Load, and EngineLoop.EndFrame moves time forward for coroutines and
 * applies deferred Destroy calls. The tests run one at a time because they share these statics.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// One test a screen, through the example's scene as the example joins it to UpdateUI.
public class ScreenTests
{
    /// A fresh scene on its own saved values, the singletons cleared as a domain reload would.
    static UpdateUI Scene(params (string key, int value)[] saved)
    {
        PlayerPrefs.DeleteAll();
        // Without this reset the data components would keep pointing at an earlier test's objects,
        // because their Awake leaves a set instance alone.
        UpdateUI.instance = null;
        GameQuests.instance = null;
        GameInventory.instance = null;
        GameData.instance = null;
        GameStoryAndLevel.instance = null;
        foreach ((string key, int value) in saved)
            PlayerPrefs.SetInt(key, value);
        return MenuScene.Load();
    }

    static Transform LevelEntry(UpdateUI ui, int level)
    {
        // A level entry sits under a child of levelContent with the same index name.
        return ui.levelContent.transform.Find(level.ToString()).Find(level.ToString());
    }

    [Fact]
    public void MenuShowsSavedValuesAndRereadsThePendingRewardASecondLater()
    {
        // Only the medals total meets its quest's target (10 of 10); kills and head shots are 0,
        // so one reward is pending.
        UpdateUI ui = Scene((StaticKey.Medal, 7), (StaticKey.Cash, 300), (StaticKey.Star, 12), (StaticKey.TotalMedals, 10));
        ui.GameMenuScreenUI();
        Assert.Equal(new[] { "7", "300", "12/105 ", "1" }, new[] { ui.menuMedalText.text, ui.menuCashText.text, ui.menuStarsText.text, ui.menuClaimRewardText.text });

        // 50 kills reach the Kills quest's target of 50; the test expects the pending text to
        // change only once a full second has passed, not after half of it.
        PlayerPrefs.SetInt(StaticKey.TotalEnemyKillShot, 50);
        EngineLoop.EndFrame(0.5f);
        Assert.Equal("1", ui.menuClaimRewardText.text);
        EngineLoop.EndFrame(0.5f);
        Assert.Equal("2", ui.menuClaimRewardText.text);
    }

    [Fact]
    public void MissionAndLevelPanelsAreExclusive()
    {
        UpdateUI ui = Scene();
        ui.GameMissionScreenUI();
        Assert.True(ui.missionScreen.activeSelf && !ui.levelsScreen.activeSelf);
        ui.GameLevelScreenUI();
        Assert.True(!ui.missionScreen.activeSelf && ui.levelsScreen.activeSelf);
    }

    [Fact]
    public void QuestsShowProgressClaimWhenCompletedAndHideWhenClaimed()
    {
        // 20 of 50 kills shows progress; 25 head shots pass the target of 20, so quest 1 offers
        // Claim; quest 2 reaches 10 medals but is already claimed, so it is hidden.
        UpdateUI ui = Scene((StaticKey.TotalEnemyKillShot, 20), (StaticKey.TotalEnemyKillHeadShot, 25), (StaticKey.TotalMedals, 10), (StaticKey.RewardClaimed + 2, 1));
        ui.GameQuestScreenUI();
        Transform[] claims = new Transform[3];
        for (int i = 0; i < 3; i++)
            claims[i] = ui.questContent.transform.GetChild(i).Find("BG").Find(i.ToString());

        Assert.Equal("20/50", claims[0].Find("ClaimBtnText").GetComponent<Text>().text);
        Assert.False(claims[0].GetComponent<Button>().interactable);
        Assert.Equal("Claim", claims[1].Find("ClaimBtnText").GetComponent<Text>().text);
        Assert.True(claims[1].GetComponent<Button>().interactable);
        Assert.True(claims[1].gameObject.activeSelf);
        Assert.False(claims[2].gameObject.activeSelf);
    }

    [Fact]
    public void ScoreShowsTheSavedTotals()
    {
        UpdateUI ui = Scene((StaticKey.TotalEnemyKillShot, 42), (StaticKey.TotalEnemyKillHeadShot, 9), (StaticKey.GamePlayTime, 90061), (StaticKey.TotalMedals, 5));
        // Set after Scene, which only saves ints.
        PlayerPrefs.SetFloat(StaticKey.ShotAccuracy, 87.9f);
        PlayerPrefs.SetFloat(StaticKey.LongestShot, 312.5f);
        ui.GameScoreScreenUI();
        // 90061 seconds is 25 hours (90000) plus 61 seconds, so hours do not wrap at 24; 87.9 is
        // expected as "87", with the fraction dropped.
        Assert.Equal(new[] { "42", "9", "87", "312.5", "25:01:01", "5" }, new[] { ui.scoreTotalKillsText.text, ui.scoreTotalHeadShotsText.text, ui.scoreOverallAccuracyText.text,
            ui.scoreLongestShotDistanceText.text, ui.scoreTotalTimePlayedText.text, ui.scoreTotalMedalsText.text });
    }

    [Fact]
    public void InventoryShowsPriceAndPurchaseStateOfTheSelectedWeapon()
    {
        // Weapon 1 is the Sniper, bought with medals and not yet bought, so the buy button and the
        // medal icon show.
        UpdateUI ui = Scene((StaticKey.LastWeaponSelectInInventory, 1));
        ui.GameInventoryScreenUI();
        Assert.Equal("Sniper", ui.gunHeading.text);
        Assert.True(ui.gun3dmodel[1].activeSelf && !ui.gun3dmodel[0].activeSelf);
        Assert.True(ui.gunBuyButton.activeSelf && !ui.gunUseButton.activeSelf && !ui.gunTypeInfo.activeSelf);
        Assert.True(ui.gunPriceMedalIcon.gameObject.activeSelf && !ui.gunPriceCashIcon.gameObject.activeSelf);

        // Bought, and neither slot's weapon: the use button.
        PlayerPrefs.SetInt(StaticKey.ItemBuyStatus + 1, 1);
        // The Sniper is bought but is neither the primary default (Carbine, index 0) nor the
        // secondary one.
        ui.GameInventoryScreenUI();
        Assert.True(!ui.gunBuyButton.activeSelf && ui.gunUseButton.activeSelf && !ui.gunTypeInfo.activeSelf);

        // Bought, and the secondary slot's default: its gun type; a cash price; 12 rounds fill the bar.
        PlayerPrefs.SetInt(StaticKey.ItemBuyStatus + 2, 1);
        PlayerPrefs.SetInt(StaticKey.LastWeaponSelectInInventory, 2);
        // The Pistol, index 2, is the only Secondary, so with no saved SecondaryWeapon it is that
        // slot's default.
        ui.GameInventoryScreenUI();
        Assert.True(!ui.gunUseButton.activeSelf && ui.gunTypeInfo.activeSelf);
        Assert.Equal("Secondary", ui.gunTypeInfo.transform.Find("Text").GetComponent<Text>().text);
        Assert.True(ui.gunPriceCashIcon.gameObject.activeSelf && !ui.gunPriceMedalIcon.gameObject.activeSelf);
        // Image clamps fillAmount to the range 0 to 1.
        Assert.Equal(1f, ui.magaImage.fillAmount);
    }

    [Fact]
    public void StoryScreenBuildsTheCurrentStorysLevelsOnce()
    {
        // Story 1 holds Bridge and Camp; its level 0 has 2 saved stars and its saved last level is
        // 1.
        UpdateUI ui = Scene((StaticKey.LastStoryIndex, 1), ("1" + StaticKey.StoryLevelStars + 0, 2), ("1" + StaticKey.LastLevelIndex, 1));
        ui.GameStoryAndLevleScreenUI();
        // Called twice to check that the list is not built twice; copies removed by Destroy leave
        // their parent only at EndFrame, so the count is read after it.
        ui.GameStoryAndLevleScreenUI();
        EngineLoop.EndFrame(1f);

        Assert.Equal(2, ui.levelContent.transform.childCount);
        Assert.Equal(ui.buttonActiveColor, ui.storyContent.transform.GetChild(1).Find("1").GetComponent<Button>().colors.normalColor);
        Assert.Equal(ui.buttonDeactiveColor, ui.storyContent.transform.GetChild(0).Find("0").GetComponent<Button>().colors.normalColor);
        Transform stars = LevelEntry(ui, 0).Find("Stars");
        // Two stars colour indices 0 and 1 but not index 2.
        Assert.Equal((Color)ui.starColor, stars.GetChild(1).GetComponent<Image>().color);
        Assert.NotEqual((Color)ui.starColor, stars.GetChild(2).GetComponent<Image>().color);
        Assert.False(LevelEntry(ui, 0).Find("LockIcon").gameObject.activeSelf);
        Assert.True(LevelEntry(ui, 1).Find("LockIcon").gameObject.activeSelf);
        Assert.True(LevelEntry(ui, 1).Find("Selected").gameObject.activeSelf);
        // Camp is story 1's level 1, the saved last level; the test expects its play button off
        // while that level is locked.
        Assert.Equal("Camp", ui.levelName.text);
        Assert.False(ui.levelPlayButton.interactable);
    }

    [Fact]
    public void LevelClickSavesTheLevelForTheCurrentStoryAndSelectsIt()
    {
        // With story 1's completed value at 1, the test expects level 1 to be unlocked and
        // playable.
        UpdateUI ui = Scene((StaticKey.LastStoryIndex, 1), ("1" + StaticKey.StoryLevelCompleted, 1));
        ui.GameStoryAndLevleScreenUI();
        // LevelButtonClicked saves under "1LastLevelIndex" because LastStoryIndex is 1, then
        // rebuilds the screen.
        MenuScene.ClickLevel(ui, 1);
        EngineLoop.EndFrame(1f);

        Assert.Equal(1, PlayerPrefs.GetInt("1" + StaticKey.LastLevelIndex));
        Assert.False(LevelEntry(ui, 0).Find("Selected").gameObject.activeSelf);
        Assert.True(LevelEntry(ui, 1).Find("Selected").gameObject.activeSelf);
        Assert.Equal("Camp", ui.levelName.text);
        Assert.True(ui.levelPlayButton.interactable);
    }

    [Fact]
    public void SettingsShowTheActiveOptionAndDimTheOther()
    {
        UpdateUI ui = Scene((StaticKey.SoundOnOff, 0));
        ui.GameSettingScreenUI();
        // Alpha 100 becomes 100/255 after the conversion; sound is saved as off, so its on image
        // is dimmed, while unset music is expected as on.
        Color active = new Color32(255, 255, 255, 255), dimmed = new Color32(255, 255, 255, 100);
        Assert.Equal(new[] { dimmed, active, active, dimmed }, new[] { ui.soundOn.GetComponent<Image>().color, ui.soundOff.GetComponent<Image>().color,
            ui.musicOn.GetComponent<Image>().color, ui.musicOff.GetComponent<Image>().color });
        // AIMSensitivity is not saved, so 0.5 is the value the test expects when the key is
        // missing.
        Assert.Equal(0.5f, ui.aimSensitivity.value);
    }
}
