// The start. It plays the host's part in place of Unity's scene files: lists the two scenes by build
// index, builds each in code as its scene file would, runs the frames, clicks the buttons named on
// the command line and prints the screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds both scenes in code and drives them; ListScenes is public so the tests can reinstall the
/// scene list without running Main.
/// </summary>
public static class Program
{
    // The words of each chat line prefab, by ChatRoomMessageType.
    public static readonly string[] ChatWords =
    {
        "Heal me first!", "Use your skills!", "Noob!", "Slow hands!", "You healed the wrong guy!",
        "Get me out of this stun!", "My ass is burning!"
    };

    /// <summary>
    /// Each argument names a loaded object whose Button is clicked. There are 60 frames, one second
    /// of game time, after the first load and after each click. Once a click quits, the remaining
    /// arguments are skipped and nothing is printed.
    /// </summary>
    public static void Main(string[] args)
    {
        ListScenes();
        SceneManager.LoadScene(0);
        Host.Frames(60);
        // TakeWhile reads HasQuit before each argument, so with "Quit", "Start" only Quit is
        // clicked.
        foreach (string button in args.TakeWhile(a => !Host.HasQuit))
        {
            // First throws when no loaded object has that name, and a named object without a
            // Button fails on the null GetComponent returns.
            Host.Loaded.First(go => go.name == button).GetComponent<Button>().onClick.Invoke();
            Host.Frames(60);
        }
        if (Host.HasQuit) return;
        // Prints each loaded object's Text and Slider in load order as "name: value"; prefabs are
        // out of Loaded, so they are left out.
        foreach (GameObject go in Host.Loaded)
        {
            if (go.GetComponent<Text>() is Text text) Console.WriteLine($"{go.name}: {text.text}");
            if (go.GetComponent<Slider>() is Slider slider) Console.WriteLine($"{go.name}: {slider.value}");
        }
    }

    public static void ListScenes()
    {
        // Index 0 builds the title and 1 the battle, matching the build indexes that LoadScene
        // takes.
        Host.Scenes = new Action[] { Title, Battle };
    }

    static void Title()
    {
        OpeningScene opening = Make<OpeningScene>("Title", null);
        Host.Set(opening, "StartButton", Make<Button>("Start", null));
        Host.Set(opening, "QuitButton", Make<Button>("Quit", null));
        Make<FloatingImage>("Logo", null).transform.position = new Vector3(0, 2, 0);
    }

    static void Battle()
    {
        GameObject managers = new GameObject("Managers");
        managers.AddComponent<ApplicationManager>();
        managers.AddComponent<AudioManager>();
        managers.AddComponent<CameraManager>();
        managers.AddComponent<VisualEffectManager>();
        GameplayManager gameplay = managers.AddComponent<GameplayManager>();
        managers.AddComponent<SceneChanger>();

        Transform allies = new GameObject("Allies").transform;
        CharaceterHUDManager hudManager = Make<CharaceterHUDManager>("HUD", null);
        // Slots are indexed by each name's integer value; the first five become allies and index 5
        // the boss, which alone is kept outside the Allies parent.
        var fighters = new CharacterController[6];
        foreach (BattleCharacterName name in Enum.GetValues<BattleCharacterName>())
        {
            int i = (int)name;
            fighters[i] = Make<CharacterController>(name.ToString(), name == BattleCharacterName.Boss ? null : allies);
            fighters[i].battleCharacterName = name;
            // Index 0 gets hp 30 and mp 60, bars 0.25 and 0.5; index 5 gets hp 80 and mp 10.
            fighters[i].hp = 30 + 10 * i;
            fighters[i].maxHP = 120;
            fighters[i].mp = 60 - 10 * i;
            fighters[i].maxMP = 120;
            CharacterHUD hud = Make<CharacterHUD>(name + " HUD", hudManager.transform);
            // characterName is set before the Set calls below, each of which runs the HUD's
            // OnValidate if it has one.
            hud.characterName = name;
            Host.Set(hud, "icon", Make<Image>(name + " icon", hud.transform));
            Host.Set(hud, "hpBar", Make<Slider>(name + " HP", hud.transform));
            Host.Set(hud, "mpBar", Make<Slider>(name + " MP", hud.transform));
        }
        Host.Set(hudManager, "AlliesParentGO", allies.gameObject);
        Host.Set(gameplay, "characterHUDManager", hudManager);
        Host.Set(gameplay, "allies", fighters.Take(5).ToArray());
        Host.Set(gameplay, "boss", fighters[5]);

        ChatRoomManager chat = Make<ChatRoomManager>("Chat", null);
        Host.Set(chat, "ContentParent", new GameObject("Content").transform);
        foreach (ChatRoomMessageType type in Enum.GetValues<ChatRoomMessageType>())
        {
            ChatRoomMessage line = Make<ChatRoomMessage>(type + " line", null);
            Text words = line.gameObject.AddComponent<Text>();
            words.text = ChatWords[(int)type];
            Host.Set(line, "text", words);
            // Taking the line out of Loaded keeps its scripts from starting and keeps it out of
            // FindObjectOfType and Main's printout.
            Host.Prefab(line.gameObject);
            // Each field is named after its type, except HealMeFirst, whose field is
            // HealMeFirstPrefabs.
            Host.Set(chat, type == ChatRoomMessageType.HealMeFirst ? "HealMeFirstPrefabs" : type.ToString(), line.gameObject);
        }

        ResultManager result = Make<ResultManager>("Result", null);
        Host.Set(result, "RetryButton", Make<Button>("Retry", result.transform));
        Host.Set(result, "ResultText", Make<Text>("Result text", result.transform));
    }

    static T Make<T>(string name, Transform parent) where T : Component, new()
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        // The new object is already in Loaded, so its behaviours start on the next frame.
        return go.AddComponent<T>();
    }
}
