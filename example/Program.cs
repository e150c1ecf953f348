// The host's part: loads the menu scene, saves the given values to PlayerPrefs, calls one UpdateUI
// screen as its button would, ends a frame one second later and prints the screen's widgets.
//   dotnet run --project example -- SCREEN [Key=Value ...] [LEVEL]
// A value with a '.' is saved as a float, else as an int; LEVEL, after the story screen, clicks
// that level's button.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs one UpdateUI screen method on the loaded menu scene and prints the widgets that screen
/// owns. Main checks the screen name, saves each Key=Value argument to PlayerPrefs and invokes the
/// screen method by reflection. It then optionally clicks a level button and ends a one-second
/// frame. Last, it walks UpdateUI's public fields and prints those whose current header group
/// matches the screen's entry in screens.
/// </summary>
static class Program
{
    // Each screen method and the inspector header over its widgets.
    static readonly Dictionary<string, string> screens = new Dictionary<string, string>
    {
        ["GameMenuScreenUI"] = "Menu Screen Variable",
        ["GameMissionScreenUI"] = "Story And Level Screen Variable",
        ["GameLevelScreenUI"] = "Story And Level Screen Variable",
        ["GameQuestScreenUI"] = "Medal Screen Variable",
        ["GameScoreScreenUI"] = "Score Screen Variable",
        ["GameInventoryScreenUI"] = "Inventory Screen Variable",
        ["GameStoryAndLevleScreenUI"] = "Story And Level Screen Variable",
        ["GameSettingScreenUI"] = "Setting Screen Variable",
    };

    static int Main(string[] args)
    {
        // Makes float.Parse expect '.' and numbers print with '.', whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // A missing or unknown screen lists the valid names and exits with 1.
        if (args.Length == 0 || !screens.ContainsKey(args[0]))
        {
            Console.WriteLine("Screens: " + string.Join(", ", screens.Keys));
            return 1;
        }
        UpdateUI ui = MenuScene.Load();
        string level = null;
        for (int i = 1; i < args.Length; i++)
        {
            // "Kills=5" splits into two parts and is saved, while a bare "3" has one part and
            // becomes the level; with "a=b=c" only the first two parts are used.
            string[] pair = args[i].Split('=');
            if (pair.Length == 1)
                level = pair[0];
            else if (pair[1].Contains("."))
                PlayerPrefs.SetFloat(pair[0], float.Parse(pair[1]));
            else
                PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
        }
        // The saved values must already be in place, since the screen method reads them here.
        typeof(UpdateUI).GetMethod(args[0]).Invoke(ui, null);
        // The click comes after the screen method has built the level buttons it needs.
        if (level != null)
            MenuScene.ClickLevel(ui, int.Parse(level));
        // Resumes coroutines whose wait is at most one second and detaches objects passed to
        // Destroy, so removed widgets are not printed.
        EngineLoop.EndFrame(1f);

        string group = null;
        foreach (FieldInfo field in typeof(UpdateUI).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // A header starting with "_" leaves the group unchanged, so a field with no header
            // stays in the group of the header before it.
            foreach (HeaderAttribute header in field.GetCustomAttributes<HeaderAttribute>())
                if (!header.header.StartsWith("_"))
                    group = header.header;
            if (group != screens[args[0]])
                continue;
            object value = field.GetValue(ui);
            // A Color32 is turned into a Color so it prints as fractions: 255 prints as 1.000.
            if (value is GameObject[] models)
                Array.ForEach(models, model => Print(model, ""));
            else if (value is GameObject widget)
                Print(widget, "");
            else if (value is Component component)
                Print(component.gameObject, "");
            else
                Console.WriteLine(field.Name + " " + (value is Color32 color32 ? (Color)color32 : value));
        }
        return 0;
    }

    /// <summary>
    /// Prints depth first, indenting each child two more spaces than its parent.
    /// </summary>
    static void Print(GameObject widget, string indent)
    {
        // "(hidden)" reflects only this object's own flag, not whether a parent is hidden.
        string line = indent + widget.name + (widget.activeSelf ? "" : " (hidden)");
        Text text = widget.GetComponent<Text>();
        if (text != null)
            line += " text=\"" + text.text + "\"";
        Image image = widget.GetComponent<Image>();
        if (image != null)
            line += " color=" + image.color + " fill=" + image.fillAmount + " sprite=" + (image.sprite == null ? "none" : image.sprite.name);
        Button button = widget.GetComponent<Button>();
        if (button != null)
            line += " interactable=" + button.interactable + " normalColor=" + button.colors.normalColor;
        Slider slider = widget.GetComponent<Slider>();
        if (slider != null)
            line += " value=" + slider.value;
        Console.WriteLine(line);
        foreach (Transform child in widget.transform)
            Print(child.gameObject, indent + "  ");
    }
}
