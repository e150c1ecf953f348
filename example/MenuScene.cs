// Does the host's part of the menu scene, which Unity loads in the game: builds its widgets and the
// inspector's data in code (scenes are not written; the level sprites are blank placeholders).
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static InventoryGame;

public static class MenuScene
{
    /// Builds the scene; each component's Awake runs as it is added.
    public static UpdateUI Load()
    {
        GameObject root = new GameObject("MainMenu");
        // UpdateUI is added first, so its Awake runs before any of the data components below exist
        // and before any of its widget fields has been filled in.
        UpdateUI ui = root.AddComponent<UpdateUI>();
        // Quest order is the index used in keys such as StaticKey.QuestCompleted + i, and the
        // first loop further down builds Quest0 to Quest2 to match these three.
        root.AddComponent<GameQuests>().allQuestsInformation = new[]
        {
            new GameQuests.QuestInformation { questType = GameQuests.QuestType.Kills, target = 50 },
            new GameQuests.QuestInformation { questType = GameQuests.QuestType.HeadShots, target = 20 },
            new GameQuests.QuestInformation { questType = GameQuests.QuestType.Medals, target = 10 },
        };
        // Weapon order is the index used by gun3dmodel and the inventory keys; Carbine, the first
        // Primary, and Pistol, the only Secondary, are the slot defaults that PrimaryWeaponIndex
        // (0) and SecondaryWeaponIndex (2) return.
        root.AddComponent<GameInventory>().allInventoryInformation = new[]
        {
            Weapon("Carbine", "A steady assault rifle.", 70, 80, 2.5f, 30, buyingType.Cash, 0, gunType.Primary),
            Weapon("Sniper", "A long-range bolt-action rifle.", 95, 20, 3f, 5, buyingType.Medal, 40, gunType.Primary),
            Weapon("Pistol", "A light sidearm.", 60, 50, 1.5f, 12, buyingType.Cash, 300, gunType.Secondary),
        };
        // Two stories, of three and two levels; the loop over c further down builds one story
        // button for each of them.
        root.AddComponent<GameData>().allStoryInformation = new[]
        {
            Story(Level("Harbour", "Clear the docks.", 100, 1), Level("Depot", "Hold the depot.", 150, 2), Level("Tower", "Take the tower.", 200, 3)),
            Story(Level("Bridge", "Cross the bridge.", 250, 3), Level("Camp", "Raid the camp.", 300, 4)),
        };
        root.AddComponent<GameStoryAndLevel>();
        // Its Awake sets EventSystem.current, which ClickLevel and
        // GameStoryAndLevel.LevelButtonClicked read; a later Load replaces it with the new scene's
        // system.
        root.AddComponent<EventSystem>();

        // Each widget field gets an object of its own, named after the field; buttons carry an Image.
        foreach (FieldInfo field in typeof(UpdateUI).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Fields of any other type, such as the colours and gun3dmodel, are skipped here and
            // set after the loop.
            if (field.FieldType == typeof(GameObject))
                field.SetValue(ui, Child(root, field.Name));
            else if (field.FieldType.IsSubclassOf(typeof(Component)))
            {
                GameObject widget = Child(root, field.Name);
                // AddComponent is generic and the field's type is only known at run time, so it is
                // called through MakeGenericMethod; Awake still runs as in a direct call.
                field.SetValue(ui, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(widget, null));
                // The extra Image lets code that reads a button's colour through
                // GetComponent<Image>() find one.
                if (field.FieldType == typeof(Button))
                    widget.AddComponent<Image>();
            }
        }
        // One model object per weapon, in the inventory's order, so index 1 is SniperModel.
        ui.gun3dmodel = Array.ConvertAll(new[] { "Carbine", "Sniper", "Pistol" }, model => Child(root, model + "Model"));
        ui.buttonActiveColor = new Color(1f, 0.8f, 0f, 1f);
        ui.buttonDeactiveColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        ui.starColor = new Color32(255, 200, 0, 255);

        // The hierarchy that UpdateUI looks up by name.
        for (int i = 0; i < 3; i++)
        {
            // Path questContent/Quest{i}/BG/{i}: the claim button is named after its quest index
            // and starts not interactable.
            GameObject claim = Child(Child(Child(ui.questContent, "Quest" + i), "BG"), i.ToString());
            claim.AddComponent<Button>().interactable = false;
            Child(claim, "ClaimBtnText").AddComponent<Text>();
        }
        for (int c = 0; c < 2; c++)
            Child(Child(ui.storyContent, "Story" + c), c.ToString()).AddComponent<Button>();
        // ClickLevel and the tests reach the entries built from this as levelContent/N/N, not
        // through this object.
        GameObject level = Child(ui.levelRef, "Level");
        level.AddComponent<Button>();
        Child(level, "LevelTitle").AddComponent<Text>();
        Child(level, "LevelDescription").AddComponent<Text>();
        Child(level, "LevelImage").AddComponent<Image>();
        GameObject reward = Child(level, "Reward");
        Child(Child(reward, "Completion Text"), "Text").AddComponent<Text>();
        Child(Child(reward, "HeadShotText"), "Text").AddComponent<Text>();
        // LockIcon and Selected carry no component; only their active state is read.
        Child(level, "LockIcon");
        GameObject stars = Child(level, "Stars");
        for (int j = 0; j < 3; j++)
            Child(stars, "Star" + j).AddComponent<Image>();
        Child(level, "Selected");
        Child(ui.gunTypeInfo, "Text").AddComponent<Text>();
        return ui;
    }

    /// Presses level N's button in the built list, as a player's click would.
    public static void ClickLevel(UpdateUI ui, int level)
    {
        // Transform.Find returns null for a missing name, so calling this before the level list is
        // built, or with a level past its end, throws a NullReferenceException.
        GameObject button = ui.levelContent.transform.Find(level.ToString()).Find(level.ToString()).gameObject;
        // Selecting first matters: a listener such as GameStoryAndLevel.LevelButtonClicked parses
        // the selected object's name as the level index.
        EventSystem.current.SetSelectedGameObject(button);
        button.GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>
    /// SetParent appends to the parent's child list, so children keep their creation order and
    /// GetChild(i) returns the i-th one made.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    static GameInventory.InventoryInformation Weapon(string title, string description, int accuracy, int fireRate, float reloadTime, int magazine, buyingType buying, int price, gunType gun)
    {
        return new GameInventory.InventoryInformation { inventoryTitle = title, inventoryDescription = description, accuracy = accuracy, fireRate = fireRate, reloadTime = reloadTime, magazine = magazine, buyingType = buying, inventoryPrice = price, gunType = gun };
    }

    static GameData.StoryInformation Story(params GameData.LevelInformation[] levels)
    {
        return new GameData.StoryInformation { allLevelInformation = levels };
    }

    static GameData.LevelInformation Level(string title, string description, int cash, int medals)
    {
        // Each level gets an empty Sprite named after its title with " (blank)" added.
        return new GameData.LevelInformation { levelTitle = title, levelDescription = description, levelSprite = new Sprite { name = title + " (blank)" }, levelCashReward = cash, levelMedalReward = medals };
    }
}
