/*
 * Fills the menu, score, quest, inventory, story and level, and settings screens. It reads values
 * saved in PlayerPrefs and data held by the GameQuests, GameInventory and GameData singletons.
 * Each public ...ScreenUI method is a one-shot refresh that copies the current saved state into
 * Text, Image, Button and GameObject references set in the Inspector. Nothing is cached between
 * calls, so a screen must be refreshed again after its saved values change. The quest and story
 * screens find prebuilt children by position and by name, so that hierarchy must line up with the
 * data arrays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UpdateUI : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake. Only the first UpdateUI to wake claims it; later ones leave it unchanged. It
    /// stays null until some instance has woken. The level rows built in GameStoryAndLevleScreenUI
    /// read levelRef and levelContent through it.
    /// </summary>
    public static UpdateUI instance;
    /// Menu Screen variable 
    [Header("Menu Screen Variable")]
    public Text menuMedalText;
    public Text menuCashText;
    public Text menuStarsText;
    public GameObject menuClaimReward;
    public Text menuClaimRewardText;

    /// Score Screen variable
    [Header("_______________________________________________________________________________________________________________________________________")]
    [Header("Score Screen Variable")]
    public Text scoreMedalText;
    public Text scoreCashText;

    public Text scoreTotalKillsText;
    public Text scoreTotalHeadShotsText;
    public Text scoreOverallAccuracyText;
    public Text scoreLongestShotDistanceText;
    public Text scoreTotalTimePlayedText;
    public Text scoreTotalMedalsText;

    /// Quest Screen variable
    [Header("_______________________________________________________________________________________________________________________________________")]
    [Header("Medal Screen Variable")]
    public GameObject questContent;
    public GameObject questRef;
    public Text questMedalText;
    public Text questCashText;

    /// Inventory Screen variable
    [Header("_______________________________________________________________________________________________________________________________________")]
    [Header("Inventory Screen Variable")]
    public Text invMedalText;
    public Text invCashText;

    public Text invGernadeText;
    public Text invArmorText;

    public GameObject inventoryContent;
    public GameObject inventoryRef;

    /// <summary>
    /// Indexed directly by the saved last-selected weapon index, so it needs an entry at that
    /// index. All entries are hidden and then only that one is shown.
    /// </summary>
    public GameObject[] gun3dmodel;

    public Image mainGunImage;
    public Text gunHeading;
    public Text gunDescription;

    public Text gunTitle;
    public Image gunPriceCashIcon;
    public Image gunPriceMedalIcon;
    public Text gunPriceValue;

    public GameObject gunBuyButton;
    public GameObject gunUseButton;
    public GameObject gunTypeInfo;

    public Text accuracy;
    public Text fireRate;
    public Text reloadTime;
    public Text magazine;

    public Image accImage;
    public Image fireImage;
    public Image reloadImage;
    public Image magaImage;

    /// Level Screen variable
    [Header("_______________________________________________________________________________________________________________________________________")]
    [Header("Story And Level Screen Variable")]
    public GameObject storyContent;
    public GameObject storyRef;
    /// <summary>
    /// All four ColorBlock states get the same colour, so a story button looks the same whether it
    /// is idle, hovered, pressed or disabled.
    /// </summary>
    public Color buttonActiveColor;
    public Color buttonDeactiveColor;

    /// <summary>
    /// Emptied and refilled with copies of levelRef each time the story and level screen is
    /// refreshed.
    /// </summary>
    public GameObject levelContent;
    public GameObject levelRef;
    /// <summary>
    /// Applied to the first N child images of a level's Stars object, where N is that level's saved
    /// star count. The other children keep the colour they had in levelRef.
    /// </summary>
    public Color32 starColor;

    public Text levelName;
    public Text levelDescription;
    public Image levelImage;
    public Button levelPlayButton;
    public GameObject missionScreen;
    public GameObject levelsScreen;

    /// Store Screen variable
    [Header("_______________________________________________________________________________________________________________________________________")]
    [Header("Store Screen Variable")]
    public Text storeMedalText;
    public Text storeCashText;

    /// Setting Screen variable
    [Header("_______________________________________________________________________________________________________________________________________")]
    [Header("Setting Screen Variable")]
    public Button soundOn;
    public Button soundOff;
    public Button musicOn;
    public Button musicOff;
    public Button graphicHigh;
    public Button graphicLow;
    public Button autoFireOn;
    public Button autoFireOff;
    public Slider aimSensitivity;

    /// <summary>
    /// Awake runs before Start, so other scripts can use instance from their own Start.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}

    /// <summary>
    /// The pending reward text is set now and again one second later by UpdatingPendingReward.
    /// </summary>
    public void GameMenuScreenUI()
    {
        menuMedalText.text = PlayerPrefs.GetInt(StaticKey.Medal, 0).ToString();
        menuCashText.text = PlayerPrefs.GetInt(StaticKey.Cash, 0).ToString();
        // The saved star count is followed by the fixed suffix "/105 ", so 12 shows as "12/105 ".
        menuStarsText.text = PlayerPrefs.GetInt(StaticKey.Star, 0).ToString()+"/105 ";
        menuClaimRewardText.text = GameQuests.instance.CalculatePendingReward();
        
        // The coroutine is started by name, so this string must match the method below. Each call
        // starts another copy, so two calls within a second both rewrite the text.
        StartCoroutine("UpdatingPendingReward");

    }

    /// <summary>
    /// This method and GameLevelScreenUI switch between the two panels, leaving exactly one of them
    /// active.
    /// </summary>
    public void GameMissionScreenUI()
    {
        missionScreen.SetActive(true);
        levelsScreen.SetActive(false);
    }
    public void GameLevelScreenUI()
    {
        missionScreen.SetActive(false);
        levelsScreen.SetActive(true);
    }

    /// <summary>
    /// WaitForSeconds counts scaled time. The reward is then recalculated, so changes made during
    /// that second show up.
    /// </summary>
    IEnumerator UpdatingPendingReward()
    {
        yield return new WaitForSeconds(1f);
        menuClaimRewardText.text = GameQuests.instance.CalculatePendingReward();
    }
    /// <summary>
    /// For quest i, child i of questContent holds, under "BG", a button object named after the
    /// number i.
    /// </summary>
    public void GameQuestScreenUI ()
    {
        questMedalText.text = PlayerPrefs.GetInt(StaticKey.Medal, 0).ToString();
        questCashText.text = PlayerPrefs.GetInt(StaticKey.Cash, 0).ToString();

        for (int i =0; i < GameQuests.instance.allQuestsInformation.Length; i++)
        {

            GameObject singleQuestRef = questContent.gameObject.transform.GetChild(i).gameObject;

            // The saved flag is read as an int, and Convert.ToBoolean treats any nonzero value as
            // claimed. A claimed quest's button is hidden.
            if (System.Convert.ToBoolean(PlayerPrefs.GetInt(StaticKey.RewardClaimed + i, 0)))
            {
                singleQuestRef.gameObject.transform.Find("BG").gameObject.transform.Find(i.ToString()).gameObject.SetActive(false);


            }
            else
            {
               
                // An unclaimed quest's button label shows whatever GameQuests returns as progress
                // for that quest's type.
                singleQuestRef.gameObject.transform.Find("BG").gameObject.transform.Find(i.ToString()).gameObject.transform.Find("ClaimBtnText").transform.GetComponent<Text>().text = GameQuests.instance.UpdateQuestCompletedStatus(i, GameQuests.instance.getSelectedQuestInformation(i).questType);
            }

            // This check runs after the claim check and does not depend on it, so a completed
            // quest's label is overwritten with "Claim"; for a claimed quest this changes the
            // hidden button. Nothing here sets interactable back to false, so an incomplete quest
            // keeps whatever state its button already has.
            if (System.Convert.ToBoolean(PlayerPrefs.GetInt(StaticKey.QuestCompleted + i, 0)))
            {
                singleQuestRef.gameObject.transform.Find("BG").gameObject.transform.Find(i.ToString()).transform.GetComponent<Button>().interactable = true;
                singleQuestRef.gameObject.transform.Find("BG").gameObject.transform.Find(i.ToString()).gameObject.transform.Find("ClaimBtnText").transform.GetComponent<Text>().text = "Claim";
            }
        }
    }
    public void GameScoreScreenUI ()
    {
        scoreMedalText.text = PlayerPrefs.GetInt(StaticKey.Medal, 0).ToString();
        scoreCashText.text = PlayerPrefs.GetInt(StaticKey.Cash, 0).ToString();

        scoreTotalKillsText.text =  PlayerPrefs.GetInt(StaticKey.TotalEnemyKillShot, 0).ToString();
        scoreTotalHeadShotsText.text = PlayerPrefs.GetInt(StaticKey.TotalEnemyKillHeadShot, 0).ToString();
        // Accuracy is saved as a float, and the cast truncates toward zero: 87.9 shows as 87.
        int accuracyPercent = (int)PlayerPrefs.GetFloat(StaticKey.ShotAccuracy, 0);
        scoreOverallAccuracyText.text = accuracyPercent.ToString();
        // The longest shot uses the default float formatting, with no rounding or unit.
        scoreLongestShotDistanceText.text = PlayerPrefs.GetFloat(StaticKey.LongestShot, 0).ToString();
        // Saved play time is in whole seconds. The first field is the total hours, whole days
        // included: 90061 seconds (1 day 1:01:01) shows as 25:01:01.
        System.TimeSpan timespan = System.TimeSpan.FromSeconds(PlayerPrefs.GetInt(StaticKey.GamePlayTime, 0));
        // D2 pads each field to at least two digits: 3 hours shows as 03, while 120 hours shows
        // all three digits.
        scoreTotalTimePlayedText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)timespan.TotalHours, timespan.Minutes, timespan.Seconds);
        scoreTotalMedalsText.text = PlayerPrefs.GetInt(StaticKey.TotalMedals, 0).ToString();
    }
    public void GameInventoryScreenUI ()
    { 
        invMedalText.text = PlayerPrefs.GetInt(StaticKey.Medal, 0).ToString();
        invCashText.text = PlayerPrefs.GetInt(StaticKey.Cash, 0).ToString();
        invGernadeText.text = PlayerPrefs.GetInt(StaticKey.Grenade, 0).ToString();
        invArmorText.text = PlayerPrefs.GetInt(StaticKey.Armor, 0).ToString();

        // Every part of the inventory screen follows this saved index, which defaults to 0. It
        // must be valid both for gun3dmodel and for GameInventory's data.
        int index  = PlayerPrefs.GetInt(StaticKey.LastWeaponSelectInInventory, 0);
        print("index-" + index);
        
        // Hiding every model before showing one leaves exactly one gun model visible.
        for (int j=0; j < gun3dmodel.Length; j++)
        {
            gun3dmodel[j].SetActive(false);
        }
        gun3dmodel[index].SetActive(true);

        mainGunImage.SetNativeSize();
        
        gunHeading.text = GameInventory.instance.getSelectedInventoryInformation(index).inventoryTitle;
        gunDescription.text = GameInventory.instance.getSelectedInventoryInformation(index).inventoryDescription;
        gunTitle.text = GameInventory.instance.getSelectedInventoryInformation(index).inventoryTitle;
        accuracy.text = "ACCURCAY       " + (GameInventory.instance.getSelectedInventoryInformation(index).accuracy).ToString() + "%";
        fireRate.text = "FIRE RATE       " + (GameInventory.instance.getSelectedInventoryInformation(index).fireRate).ToString() + "%";
        reloadTime.text = "Reload Time     " + (GameInventory.instance.getSelectedInventoryInformation(index).reloadTime).ToString() + "s";
        magazine.text = "Magezine         " + GameInventory.instance.getSelectedInventoryInformation(index).magazine.ToString();
        // Bars scale accuracy and fire rate from percent (divided by 100), reload time by 60 and
        // magazine by 10. A reload time of 3 fills 0.05 of its bar, and a magazine of 30 gives 3,
        // which fillAmount clamps to a full bar.
        accImage.fillAmount = (GameInventory.instance.getSelectedInventoryInformation(index).accuracy / 100f);
        fireImage.fillAmount = (GameInventory.instance.getSelectedInventoryInformation(index).fireRate / 100f);
        reloadImage.fillAmount = (GameInventory.instance.getSelectedInventoryInformation(index).reloadTime / 60f);
        magaImage.fillAmount = (GameInventory.instance.getSelectedInventoryInformation(index).magazine / 10f);
        // If the buying type is neither Cash nor Medal, both price icons keep their previous
        // visibility.
        if (GameInventory.instance.getSelectedInventoryInformation(index).buyingType == InventoryGame.buyingType.Cash)
        {
            gunPriceCashIcon.gameObject.SetActive(true);
            gunPriceMedalIcon.gameObject.SetActive(false);
        }
        else if (GameInventory.instance.getSelectedInventoryInformation(index).buyingType == InventoryGame.buyingType.Medal)
        {
            gunPriceCashIcon.gameObject.SetActive(false);
            gunPriceMedalIcon.gameObject.SetActive(true);
        }

        gunPriceValue.text = GameInventory.instance.getSelectedInventoryInformation(index).inventoryPrice.ToString();

        // Bought state is saved per item under ItemBuyStatus followed by the index text, and any
        // nonzero value counts as bought.
        if(System.Convert.ToBoolean(PlayerPrefs.GetInt(StaticKey.ItemBuyStatus + index.ToString(), 0)))
        {
            gunBuyButton.gameObject.SetActive(false);

            // An item saved as the primary or the secondary weapon hides Use and shows its gun
            // type instead. When nothing is saved, the defaults come from PrimaryWeaponIndex and
            // SecondaryWeaponIndex.
            if (PlayerPrefs.GetInt(StaticKey.PrimaryWeapon, GameInventory.instance.PrimaryWeaponIndex()) == index)
            {
                gunUseButton.gameObject.SetActive(false);
                gunTypeInfo.gameObject.SetActive(true);
                gunTypeInfo.gameObject.transform.Find("Text").gameObject.transform.GetComponent<Text>().text = GameInventory.instance.getSelectedInventoryInformation(index).gunType.ToString();
            }
            else if (PlayerPrefs.GetInt(StaticKey.SecondaryWeapon, GameInventory.instance.SecondaryWeaponIndex()) == index)
            {
                gunUseButton.gameObject.SetActive(false);
                gunTypeInfo.gameObject.SetActive(true);
                gunTypeInfo.gameObject.transform.Find("Text").gameObject.transform.GetComponent<Text>().text = GameInventory.instance.getSelectedInventoryInformation(index).gunType.ToString();
            }
            else
            {
                // A bought item that is neither primary nor secondary offers Use.
                gunTypeInfo.gameObject.SetActive(false);
                gunUseButton.gameObject.SetActive(true);
            }

        }
        else
        {
            // An item that has not been bought shows only the Buy button.
            gunBuyButton.gameObject.SetActive(true);
            gunUseButton.gameObject.SetActive(false);
            gunTypeInfo.gameObject.SetActive(false);
        }
    }

    public void GameStoryAndLevleScreenUI()
    {
        int storyIndex= PlayerPrefs.GetInt(StaticKey.LastStoryIndex,0);
        // The key starts with the story index as text, so each story keeps its own last level. For
        // story 2, the key is "2" followed by LastLevelIndex.
        int levelIndex = PlayerPrefs.GetInt(PlayerPrefs.GetInt(StaticKey.LastStoryIndex, 0).ToString() + StaticKey.LastLevelIndex, 0);

        // Destroy takes effect at the end of the frame, so the old rows still exist while the new
        // ones are added. The lookups below go through each new row, not through levelContent, so
        // the old rows do not affect them.
        foreach (Transform child in levelContent.gameObject.transform)
        {
            Destroy(child.gameObject);
        }

        // Only the saved story's button gets the active colour; every other story button gets the
        // inactive colour.
        for (int c=0; c < GameData.instance.allStoryInformation.Length; c++)
        {
            GameObject singleStoryRef = storyContent.gameObject.transform.GetChild(c).gameObject;
            if(storyIndex==c)
            {
                Button storyButton= singleStoryRef.gameObject.transform.Find(c.ToString()).gameObject.GetComponent<Button>();
                ColorBlock buttonColor = storyButton.colors;  //button color

                buttonColor.normalColor = buttonActiveColor;
                buttonColor.highlightedColor = buttonActiveColor;
                buttonColor.pressedColor = buttonActiveColor;
                buttonColor.disabledColor = buttonActiveColor;

                storyButton.colors = buttonColor;
            }
            else
            {
                Button storyButton = singleStoryRef.gameObject.transform.Find(c.ToString()).gameObject.GetComponent<Button>();
                ColorBlock buttonColor = storyButton.colors;  //button color
                buttonColor.normalColor = buttonDeactiveColor;
                buttonColor.highlightedColor = buttonDeactiveColor;
                buttonColor.pressedColor = buttonDeactiveColor;
                buttonColor.disabledColor = buttonDeactiveColor;

                storyButton.colors = buttonColor;
           }
        }

        // One row is built from levelRef for each level of the saved story.
        for (int i = 0; i<GameData.instance.allStoryInformation[storyIndex].allLevelInformation.Length; i++)
        {
            GameObject levelInstantiate = Instantiate(instance.levelRef);
            levelInstantiate.name = i.ToString();
            levelInstantiate.transform.SetParent(instance.levelContent.transform, false);
            // The "Level" child is renamed to the index before the lookups below, because each of
            // them finds it with Find(i.ToString()).
            levelInstantiate.gameObject.transform.Find("Level").gameObject.name = i.ToString();

            // Every level button gets the same parameterless listener. The index names set on the
            // row and its child are the only per-level data the button carries.
            levelInstantiate.gameObject.transform.Find(i.ToString()).gameObject.transform.GetComponent<Button>().onClick.AddListener(
                GameStoryAndLevel.instance.LevelButtonClicked);
           

            levelInstantiate.gameObject.transform.Find(i.ToString()).gameObject.transform.Find("LevelTitle").gameObject.transform.GetComponent<Text>().text = GameData.instance.allStoryInformation[storyIndex].allLevelInformation[i].levelTitle;

            levelInstantiate.gameObject.transform.Find(i.ToString()).gameObject.transform.Find("LevelDescription").gameObject.transform.GetComponent<Text>().text = GameData.instance.allStoryInformation[storyIndex].allLevelInformation[i].levelDescription;

            levelInstantiate.gameObject.transform.Find(i.ToString()).gameObject.transform.Find("LevelImage").gameObject.transform.GetComponent<Image>().sprite = GameData.instance.allStoryInformation[storyIndex].allLevelInformation[i].levelSprite;

            levelInstantiate.gameObject.transform.Find(i.ToString()).gameObject.transform.Find("Reward").gameObject.transform.Find("Completion Text").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = GameData.instance.allStoryInformation[storyIndex].allLevelInformation[i].levelCashReward.ToString();
            levelInstantiate.gameObject.transform.Find(i.ToString()).gameObject.transform.Find("Reward").gameObject.transform.Find("HeadShotText").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = GameData.instance.allStoryInformation[storyIndex].allLevelInformation[i].levelMedalReward.ToString();

            // A level is unlocked when its index is at most the saved completed count. With 2
            // completed, levels 0, 1 and 2 are open.
            if (i < PlayerPrefs.GetInt(storyIndex + StaticKey.StoryLevelCompleted,0)+1)
            { 
                levelInstantiate.gameObject.transform.Find(i.ToString()).gameObject.transform.Find("LockIcon").gameObject.SetActive(false);
                levelInstantiate.gameObject.transform.Find(i.ToString()).gameObject.transform.Find("Stars").gameObject.SetActive(true);
                int levelStars = PlayerPrefs.GetInt(storyIndex + StaticKey.StoryLevelStars + i, 0);
                // A saved star count larger than the Stars object's child count makes GetChild
                // throw.
                for (int j =0; j < levelStars; j++)
                {
                    levelInstantiate.gameObject.transform.Find(i.ToString()).gameObject.transform.Find("Stars").gameObject.transform.GetChild(j).gameObject.transform.GetComponent<Image>().color = starColor;
                }
            }
            else
            {
                levelInstantiate.gameObject.transform.Find(i.ToString()).gameObject.transform.Find("LockIcon").gameObject.SetActive(true);
                levelInstantiate.gameObject.transform.Find(i.ToString()).gameObject.transform.Find("Stars").gameObject.SetActive(false);
            }

            // Only the remembered level of this story shows its Selected marker.
            if (i== levelIndex)
            {
                levelInstantiate.gameObject.transform.Find(i.ToString()).gameObject.transform.Find("Selected").gameObject.SetActive(true);
            }
            else
            {
                levelInstantiate.gameObject.transform.Find(i.ToString()).gameObject.transform.Find("Selected").gameObject.SetActive(false);
            }
        }

        // The details panel uses the remembered level, so levelIndex must fall within this story's
        // level array.
        levelName.text = GameData.instance.allStoryInformation[storyIndex].allLevelInformation[levelIndex].levelTitle; // name
        levelDescription.text= GameData.instance.allStoryInformation[storyIndex].allLevelInformation[levelIndex].levelDescription; // description
        levelImage.sprite= GameData.instance.allStoryInformation[storyIndex].allLevelInformation[levelIndex].levelSprite; // image
        levelImage.SetNativeSize();

        // This reads the same key as levelIndex; the omitted default is also 0, so both give the
        // same value.
        int storyLevel = PlayerPrefs.GetInt(PlayerPrefs.GetInt(StaticKey.LastStoryIndex, 0).ToString() + StaticKey.LastLevelIndex);//last level played
        
        // Play uses the same unlock rule as the rows. With 2 completed, levels 0 to 2 can be
        // played.
        if (storyLevel <= PlayerPrefs.GetInt(storyIndex + StaticKey.StoryLevelCompleted,0))// last play level matching with story completed level
            levelPlayButton.interactable = true; // setting button intractable lock
        else
            levelPlayButton.interactable = false;
    }

    /// <summary>
    /// For each on/off pair, the saved choice is drawn fully opaque and the other button at alpha
    /// 100 of 255. Missing flags default to 1, so sound, music, high graphics and auto fire show as
    /// selected until a value is saved.
    /// </summary>
    public void GameSettingScreenUI()
    {
        Color32 selectedColor = new Color32(255,255,255,255);
        Color32 dimmedColor = new Color32(255, 255, 255, 100);
        if (System.Convert.ToBoolean(PlayerPrefs.GetInt(StaticKey.SoundOnOff, 1)))
        {
            soundOn.GetComponent<Image>().color = selectedColor;
            soundOff.GetComponent<Image>().color = dimmedColor;
        }
        else
        {
            soundOn.GetComponent<Image>().color = dimmedColor;
            soundOff.GetComponent<Image>().color = selectedColor;
        }
        if (System.Convert.ToBoolean(PlayerPrefs.GetInt(StaticKey.MusicOnOff, 1)))
        {
            musicOn.GetComponent<Image>().color = selectedColor;
            musicOff.GetComponent<Image>().color = dimmedColor;
        }
        else
        {
            musicOn.GetComponent<Image>().color = dimmedColor;
            musicOff.GetComponent<Image>().color = selectedColor;
        }
        if (System.Convert.ToBoolean(PlayerPrefs.GetInt(StaticKey.GraphicHighLow, 1)))
        {
            graphicHigh.GetComponent<Image>().color = selectedColor;
            graphicLow.GetComponent<Image>().color = dimmedColor;
        }
        else
        {
            graphicHigh.GetComponent<Image>().color = dimmedColor;
            graphicLow.GetComponent<Image>().color = selectedColor;
        }
        if (System.Convert.ToBoolean(PlayerPrefs.GetInt(StaticKey.AutoFireOnOff, 1)))
        {
            autoFireOn.GetComponent<Image>().color = selectedColor;
            autoFireOff.GetComponent<Image>().color = dimmedColor;
        }
        else
        {
            autoFireOn.GetComponent<Image>().color = dimmedColor;
            autoFireOff.GetComponent<Image>().color = selectedColor;
        }
        // Aim sensitivity defaults to 0.5 when nothing has been saved.
        aimSensitivity.value = PlayerPrefs.GetFloat(StaticKey.AIMSensitivity, 0.5f);
    }
}
