/*
 * Exercises the example through the host: each test builds a scene with SceneManager.LoadScene or
 * Program.Main, advances game time with Host.Frames at 60 frames a second, and then reads sliders,
 * texts, transforms, liveness or console output. Loaded objects, the clock, pending removals and
 * tweens are static, so they carry over between tests, and the tests must run one at a time. The
 * constructor clears HasQuit, which the Quit test leaves set, and it reinstalls the scene list.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine's scene and frame loop are one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public JobTests()
    {
        Host.HasQuit = false;
        Program.ListScenes();
    }

    /// <summary>
    /// Restores the real console in finally, so a throwing action does not swallow later output.
    /// </summary>
    static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { action(); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }

    /// <summary>
    /// Searches loaded objects only, so prefabs are never found; First throws when no object has
    /// the name.
    /// </summary>
    static T Find<T>(string name) => Host.Loaded.First(go => go.name == name).GetComponent<T>();

    static void StartBattle()
    {
        SceneManager.LoadScene(1);
        Host.Frames(1);
    }

    [Fact]
    public void TitleStartLoadsBattleAndQuitQuits()
    {
        // 0.25 is 30 / 120, the hp Program gives the fighter at index 0; it is printed once the
        // Start click has loaded the battle.
        Assert.Contains("Healer HP: 0.25", Printed(() => Program.Main(new[] { "Start" })));
        // With Quit first, Main skips Start and prints nothing more.
        Assert.Equal("quit", Printed(() => Program.Main(new[] { "Quit", "Start" })).Trim());
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void SceneChangerLoadsBuildIndex()
    {
        StartBattle();
        Object.FindObjectOfType<SceneChanger>().LoadScene(0);
        Assert.NotNull(Object.FindObjectOfType<OpeningScene>());
        Assert.Null(Object.FindObjectOfType<SceneChanger>());
    }

    [Fact]
    public void BattleStartBindsEachHudToItsFighterAndTheBossWinsASharedName()
    {
        StartBattle();
        foreach (BattleCharacterName name in Enum.GetValues<BattleCharacterName>())
        {
            var fighter = Find<CharacterController>(name.ToString());
            Assert.Equal(fighter.hp / (float)fighter.maxHP, Find<Slider>(name + " HP").value);
            Assert.Equal(fighter.mp / (float)fighter.maxMP, Find<Slider>(name + " MP").value);
        }
        var impostor = Find<CharacterController>("Tank");
        // The Tank is renamed Boss and passed as the only ally beside the real boss. The Boss HP
        // bar must still show 80 / 120, which is 30 + 10 * 5, the hp Program gives the fighter at
        // index 5, its boss.
        impostor.battleCharacterName = BattleCharacterName.Boss;
        Object.FindObjectOfType<CharaceterHUDManager>().Initialization(new[] { impostor }, Find<CharacterController>("Boss"));
        Host.Frames(1);
        Assert.Equal(80 / 120f, Find<Slider>("Boss HP").value);
    }

    [Fact]
    public void HudShowsHpAndMpFractionsEachFrame()
    {
        StartBattle();
        var mage = Find<CharacterController>("Mage");
        mage.hp = 30;
        mage.mp = 90;
        // Bars follow the fighter's values each frame: 30 / 120 is 0.25 and 90 / 120 is 0.75.
        Host.Frames(1);
        Assert.Equal(0.25f, Find<Slider>("Mage HP").value);
        Assert.Equal(0.75f, Find<Slider>("Mage MP").value);
    }

    [Fact]
    public void DamageAndManaMoveOnlyTheNamedFightersBars()
    {
        StartBattle();
        var hud = Object.FindObjectOfType<CharaceterHUDManager>();
        // By Program's formula, the Rogue's expected 30 and 90 mean it starts at hp 60 and mp 30,
        // index 3. The Mage at index 1 keeps 40 and 50.
        hud.DealDamageToCharacter(BattleCharacterName.Rogue, 30);
        hud.ManaRegain(BattleCharacterName.Rogue, 60);
        Host.Frames(1);
        Assert.Equal(30 / 120f, Find<Slider>("Rogue HP").value);
        Assert.Equal(90 / 120f, Find<Slider>("Rogue MP").value);
        Assert.Equal(40 / 120f, Find<Slider>("Mage HP").value);
        Assert.Equal(50 / 120f, Find<Slider>("Mage MP").value);
    }

    [Fact]
    public void AudioManagerLoadsAndPlaysAClipPerAudioId()
    {
        // Resources.Load here gives null unless a matching .wav lies under Resources beside the
        // test binary. It names the clip after the path's last part, which the output must match
        // to the id.
        var audio = new GameObject("Audio").AddComponent<AudioManager>();
        audio.Init();
        foreach (AudioId id in Enum.GetValues<AudioId>())
            Assert.StartsWith($"sound: {id} once at", Printed(() => audio.PlayAudioId(id)));
    }

    [Fact]
    public void FireLoopFadesInOnFirstFireAndOutAfterTheLast()
    {
        StartBattle();
        AudioSource fire = AudioManager.Instance.GetComponentsInChildren<AudioSource>().Last();
        // Going from 0 to 2 fires starts the loop at volume 0 and fades it in linearly over 60
        // frames: 0.5 after 30 and 1 after 60.
        Assert.Contains("sound: onFire plays in a loop", Printed(() => AudioManager.Instance.OnFireCount = 2));
        Assert.Equal(0, fire.volume);
        Host.Frames(30);
        Assert.Equal(0.5f, fire.volume, 3);
        Host.Frames(30);
        Assert.Equal(1, fire.volume);
        // Raising the count while the fire burns prints nothing. After the count drops to 0, the
        // fade out keeps the sound for 59 frames and the 60th stops it at volume 0.
        Assert.Empty(Printed(() => AudioManager.Instance.OnFireCount = 3));
        Assert.Empty(Printed(() => { AudioManager.Instance.OnFireCount = 0; Host.Frames(59); }));
        Assert.True(fire.volume > 0);
        Assert.Contains("sound: onFire stops", Printed(() => Host.Frames(1)));
        Assert.Equal(0, fire.volume);
    }

    [Fact]
    public void ChatAddsEachTypesOwnLineUnderTheContentParent()
    {
        StartBattle();
        var chat = Object.FindObjectOfType<ChatRoomManager>();
        foreach (ChatRoomMessageType type in Enum.GetValues<ChatRoomMessageType>())
            chat.CreateChatMessage("Ann", type);
        chat.CreateChatMessage("Bob", ChatRoomMessageType.HealMeFirst);
        Host.Frames(1);
        var lines = Find<Transform>("Content").GetComponentsInChildren<Text>().Select(t => t.text);
        // Lines appear under Content in call order as "name : words", each with its own type's
        // words; Bob's HealMeFirst line reuses ChatWords[0].
        Assert.Equal(Program.ChatWords.Select(w => "Ann : " + w).Append("Bob : " + Program.ChatWords[0]), lines);
    }

    [Fact]
    public void ResultPopupGrowsWithOutBackShowsTheResultAndRetryReloads()
    {
        StartBattle();
        ResultManager popup = ResultManager.Instance;
        Assert.Equal(0, popup.transform.localScale.x);
        popup.OpenPopup(true);
        Assert.Equal("Victory", Find<Text>("Result text").text);
        float largest = 0;
        // OutBack overshoots, so some frame within these 30 shows a scale above 1 before the scale
        // settles exactly at 1.
        for (int i = 0; i < 30; i++)
        {
            Host.Frames(1);
            largest = Math.Max(largest, popup.transform.localScale.x);
        }
        Assert.True(largest > 1);
        Assert.Equal(1, popup.transform.localScale.x);
        popup.OpenPopup(false);
        Assert.Equal("You Lose", Find<Text>("Result text").text);
        // Retry rebuilds the scene; Instance must then drop the destroyed popup and find the new
        // one.
        Find<Button>("Retry").onClick.Invoke();
        Assert.NotSame(popup, ResultManager.Instance);
        Assert.Same(Object.FindObjectOfType<ResultManager>(), ResultManager.Instance);
    }

    [Fact]
    public void FloatingImageBobsAboutItsStartPosition()
    {
        SceneManager.LoadScene(0);
        Host.Frames(100);
        Vector3 position = Find<Transform>("Logo").position;
        // The expected offset, sin(100 * 0.02) * 0.05, about 0.045, is added to both x and y of
        // the start position (0, 2, 0) set in Program.Title.
        Assert.Equal(Mathf.Sin(100 * 0.02f) * 0.05f, position.x, 5);
        Assert.Equal(2 + Mathf.Sin(100 * 0.02f) * 0.05f, position.y, 5);
    }

    [Fact]
    public void EffectsPlayAndAreGoneOnTime()
    {
        StartBattle();
        var shield = Effect<ShieldEffect>();
        var solve = Effect<SolveDebuff>();
        string printed = Printed(() => { shield.Init(Vector3.zero); solve.Init(Vector3.zero); });
        Assert.Contains("sound: addDef once", printed);
        Assert.Contains("sound: solveDebuff once", printed);
        Assert.Contains("particles: ShieldEffect play", printed);
        Assert.Contains("particles: SolveDebuff play", printed);
        // 24 frames is 0.4 s and 36 is 0.6 s, so both effects must be removed in between; the bool
        // conversion is false for a destroyed object.
        Host.Frames(24);
        Assert.True(shield && solve);
        Host.Frames(12);
        Assert.False(shield || solve);

        var stun = Effect<StunEffect>();
        Transform parent = new GameObject("Warrior's head").transform;
        parent.position = new Vector3(1, 2, 3);
        Assert.Contains("particles: StunEffect play", Printed(() => stun.Init(parent)));
        Assert.Same(parent, stun.transform.parent);
        Assert.Equal(parent.position, stun.transform.position);
        Assert.Contains("particles: StunEffect stop", Printed(stun.DestroyEffect));
        // After DestroyEffect the stun must outlive 295 frames, about 4.9 s, and be gone by 305,
        // about 5.1 s.
        Host.Frames(295);
        Assert.True(stun);
        Host.Frames(10);
        Assert.False(stun);

        var time = Effect<TimeEffect>();
        Assert.Contains("particles: TimeEffect play", Printed(() => time.Init(Vector3.zero, 2)));
        // The window of 115 to 125 frames, about 1.9 to 2.1 s, brackets the 2 passed to Init.
        Host.Frames(115);
        Assert.True(time);
        Host.Frames(10);
        Assert.False(time);
    }

    // An effect as its caller creates it: the effect and its particles on a new object.
    static T Effect<T>() where T : MonoBehaviour, new()
    {
        var effect = new GameObject(typeof(T).Name).AddComponent<T>();
        // The effect's ParticleSystem field gets a component on the same object, and the particles
        // print that object's name, which is the effect type's name.
        Host.Set(effect, "ParticleSystem", effect.gameObject.AddComponent<ParticleSystem>());
        return effect;
    }
}
