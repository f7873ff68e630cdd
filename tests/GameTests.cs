/*
 * Runs the game's scripts through the engine's frame loop with xUnit. The static constructor gives
 * the process its own prefs file and registers the scenes. Each instance constructor loads the
 * menu, wipes prefs and loads the menu again, so every test starts from a first launch. Tests act
 * only through frames: Wait runs frames of 1/50 s, Click presses a live button inside a frame's
 * input phase, and TapAt presets the needle's Distance before a tap.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one world for the whole process, as a running app is, so the tests run
// one after another in this one class, each from a first launch.
public class GameTests
{
    const float Step = 1 / 50f;

    static GameTests()
    {
        // This must come before PlayerPrefs is first used, because the prefs path is read only
        // once. A new GUID per run keeps runs from sharing a file or picking up old prefs.
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
        Scenes.Register();
    }

    public GameTests()
    {
        // The first load clears the previous test's scene. The second lets the menu's scripts
        // start on the emptied prefs, which the last test checks.
        Load(0);
        PlayerPrefs.DeleteAll();
        Load(0);
    }

    static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Wait(0.2f);
    }

    static void Wait(float seconds)
    {
        for (float waited = 0; waited < seconds; waited += Step) Engine.Frame(Step);
    }

    /// <summary>
    /// GameObject.Find sees only live objects, so a hidden or missing button throws here and fails
    /// the test. The press falls between FixedUpdate and Update.
    /// </summary>
    static void Click(string name) => Engine.Frame(Step, () => Find<Button>(name).Press());

    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static RotationControl Needle => Find<RotationControl>("RotationSystem");

    // A tap with the needle at the given Distance from the block.
    static void TapAt(float distance)
    {
        // This works because the press runs before Update, which recomputes Distance from the
        // needle's angle once the round is on.
        Needle.Distance = distance;
        Click("Tap");
    }

    [Fact]
    public void RoundStartsOnTheFirstTapReversesOnEachAndEndsAtTheBlock()
    {
        PlayerPrefs.SetFloat("Highscore", 100);
        Load(1);
        Assert.False(Needle.GameOn);
        Assert.Equal(180, Needle.Distance);
        Click("Tap");
        Assert.True(Needle.GameOn);
        Assert.Equal(-105, Needle.speed);
        // At 105 degrees a second, 1.4 s turns about 147 of the 180 degrees, leaving about 33,
        // which is inside the 3-point band.
        Wait(1.4f);
        Assert.InRange(Needle.Distance, 26, 40);
        Click("Tap");
        Assert.Equal(3, Needle.Score);
        Assert.Equal(110, Needle.speed);
        Needle.CoinsGot = 7;
        // After the reversal about 330 degrees remain at 110 a second, which takes about 3 s, so 4
        // s ends the round.
        Wait(4);
        Assert.True(Needle.GameOver);
        Assert.False(Needle.GameOn);
        // A tap after the end is not counted, so Clicks and HighClicks stay at 2.
        Click("Tap");
        Assert.Equal(2, Needle.Clicks);
        Assert.Equal(7, PlayerPrefs.GetFloat("Coins"));
        Assert.Equal(100, PlayerPrefs.GetFloat("Highscore"));
        Assert.Equal(2, PlayerPrefs.GetFloat("HighClicks"));
    }

    [Fact]
    public void ControlsScoresByDistanceBand()
    {
        Load(1);
        // Points by distance: 10 to 25 give 5, 25.5 to 40 give 3 and 40.5 to 60 give 1; below 10
        // or above 60 give nothing.
        foreach (var (distance, points) in new[] { (10f, 5), (25f, 5), (25.5f, 3), (40f, 3), (40.5f, 1), (60f, 1), (9.9f, 0), (60.5f, 0) })
        {
            float before = Needle.Score;
            TapAt(distance);
            Assert.Equal(points, Needle.Score - before);
        }
    }

    [Fact]
    public void EquippedAbilitiesChargeOnHitsAndFireEveryFirstThirdAndFifth()
    {
        // The slots hold ids 0, 4 and 8, one of each type. A tap at 61 misses. Taps at 5 score no
        // points but still count as hits: each of the five hits adds 5 coins, the 3rd adds 8
        // points, and the 5th scales the reversed speed of 130 by 0.75.
        PlayerPrefs.SetInt("Active0", 0);
        PlayerPrefs.SetInt("Active1", 4);
        PlayerPrefs.SetInt("Active2", 8);
        Load(1);
        Assert.Equal(new[] { 0, 4, 8 }, Find<Abilities>("Abilities").AbilityArr.Select(a => a.GetComponent<Ability>().id));
        TapAt(61);
        Assert.Equal(0, Needle.CoinsGot);
        TapAt(5);
        TapAt(5);
        Assert.Equal(10, Needle.CoinsGot);
        Assert.Equal(0, Needle.Score);
        TapAt(5);
        Assert.Equal(8, Needle.Score);
        TapAt(5);
        Assert.Equal(-125, Needle.speed);
        TapAt(5);
        Assert.Equal(130 * 0.75f, Needle.speed);
        Assert.Equal(25, Needle.CoinsGot);
        Assert.Equal(8, Needle.Score);
    }

    [Fact]
    public void ShopUnlocksWithEnoughCoinsThenActivatesAndDeactivates()
    {
        // With no coins the unlock does nothing. At 150 coins it costs 100, Activate stores id 0
        // in Active0, and Deactivate stores 10, the mark for an empty slot.
        Click("Shop");
        Click("Entry0");
        var button = Find<Text>("ShopButton");
        Assert.Equal("Unlock\n(100 coins)", button.text);
        Click("ShopButton");
        Assert.Equal(0, PlayerPrefs.GetInt("U00"));
        Assert.Equal("Unlock\n(100 coins)", button.text);

        PlayerPrefs.SetFloat("Coins", 150);
        Click("ShopButton");
        Assert.Equal(50, PlayerPrefs.GetFloat("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("U00"));
        Assert.Equal("Activate", button.text);
        Click("ShopButton");
        Assert.Equal(0, PlayerPrefs.GetInt("Active0"));
        Assert.Equal("Deactivate", button.text);
        Wait(0.1f);
        Assert.False(GameObject.Find("Entry0").GetComponent<AbilityShop>().locked.activeInHierarchy);
        Assert.Equal(1, Find<Image>("Entry0").color.g);
        Click("ShopButton");
        Assert.Equal(10, PlayerPrefs.GetInt("Active0"));
        Assert.Equal("Activate", button.text);
    }

    [Fact]
    public void OneTimeQuestsCompleteFromTheirEventAndPayOnce()
    {
        Click("Quest0");
        Assert.Equal(0, PlayerPrefs.GetFloat("Coins"));
        Assert.True(Find<Quest>("Quest3").complete);

        // The two flags and one video complete the first three quests, and Quest3 is complete from
        // the start. Claiming all four pays 4 × 50 on top of the video's 100.
        PlayerPrefs.SetInt("AU", 1);
        PlayerPrefs.SetInt("AA", 1);
        Click("Ad");
        Load(0);
        foreach (string quest in new[] { "Quest0", "Quest1", "Quest2", "Quest3" })
        {
            Assert.True(Find<Quest>(quest).complete);
            Click(quest);
        }
        Assert.Equal(100 + 4 * 50, PlayerPrefs.GetFloat("Coins"));
        Load(0);
        Assert.Empty(Find<QuestManager>("Quests").crtQuests);
    }

    [Fact]
    public void RepeatableQuestComesWhenTheTimerRanOutAndItsClaimFreesTheSlot()
    {
        // With every one-time quest done and the timer keys already past due, a repeatable quest
        // comes. A best of 33 gives it target 40 and reward 90.
        foreach (int id in new[] { 0, 1, 2, 3 }) PlayerPrefs.SetInt("Quest" + id, 1);
        PlayerPrefs.SetFloat("Highscore", 33);
        PlayerPrefs.SetInt("TR", 1);
        PlayerPrefs.SetInt("YNext", 2020);
        PlayerPrefs.SetInt("MnNext", 1);
        PlayerPrefs.SetInt("DNext", 1);
        Load(0);
        var quest = Find<Quest>("Repeatable0");
        Assert.Equal(40, quest.qt.argument);
        Assert.Equal(90, quest.reward);
        Assert.Equal("Get a highscore of 40 points", quest.questText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("RQ0"));
        Assert.NotEqual(string.Empty, Find<Text>("QuestTimer").text);

        Assert.False(quest.complete);
        PlayerPrefs.SetFloat("Highscore", 40);
        // The frames let the quest see the new best of 40 before the claim.
        Wait(0.1f);
        Click("Repeatable0");
        Assert.Equal(90, PlayerPrefs.GetFloat("Coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("RQ0"));
        Wait(0.1f);
        Assert.Empty(Find<QuestManager>("Quests").crtQuests);
        Assert.Equal(1, PlayerPrefs.GetInt("TR"));
    }

    [Fact]
    public void RunningRepeatableQuestsAreRestoredAtLoadWithTargetsRoundedUp()
    {
        // RQ0 and RQ1 mark both repeatable quests as running. Quest 0 keeps its saved target of
        // 40, and quest 1, with no target saved, gets 35 from 30 clicks.
        PlayerPrefs.SetFloat("HighClicks", 30);
        PlayerPrefs.SetInt("RQ0", 1);
        PlayerPrefs.SetInt("RQuest0", 40);
        PlayerPrefs.SetInt("RQ1", 1);
        Load(0);
        var quests = Find<QuestManager>("Quests").crtQuests.Select(q => q.GetComponent<Repeatable>()).Where(r => r != null).ToList();
        Assert.Equal(new[] { 0, 1 }, quests.Select(r => r.subtype));
        Assert.Equal(new[] { 40, 35 }, quests.Select(r => r.argument));
        Assert.Equal(new[] { 90, 50 }, quests.Select(r => r.qt.reward));

        // With no best score yet, the new target is 1, not 0 that is done at once.
        PlayerPrefs.SetInt("RQuest0", 0);
        Load(0);
        Assert.Equal(1, Find<Repeatable>("Repeatable0").argument);
        Assert.False(Find<Quest>("Repeatable0").complete);
    }

    [Fact]
    public void EachVideoPaysOnceAndTheNextIsRequested()
    {
        Load(0);
        // The ad library here loads and rewards at once, so each click pays 100 and the button
        // stays usable for the next video.
        Click("Ad");
        Assert.Equal(100, PlayerPrefs.GetFloat("Coins"));
        Assert.True(Find<Button>("Ad").interactable);
        Click("Ad");
        Assert.Equal(200, PlayerPrefs.GetFloat("Coins"));
    }

    [Fact]
    public void LanguageButtonBringsRussianTextsOnTheNextLoad()
    {
        Assert.Equal("ENG", PlayerPrefs.GetString("Language"));
        Assert.StartsWith("Tap", Find<Text>("Title").text);
        Click("Language");
        Wait(0.2f);
        Assert.Equal("RU", Find<LocalizationManager>("LocalizationManager").Language);
        Assert.StartsWith("Жми", Find<Text>("Title").text);
    }

    [Fact]
    public void MenuButtonsLoadScenesShowPanelsAndResetProgress()
    {
        Click("Play");
        Wait(0.1f);
        Assert.NotNull(GameObject.Find("RotationSystem"));
        Click("Menu");
        Wait(0.1f);
        Assert.Null(GameObject.Find("RotationSystem"));
        Click("Shop");
        Assert.True(GameObject.Find("ShopPanel").activeInHierarchy);
        Click("CloseShop");
        Assert.Null(GameObject.Find("ShopPanel"));

        PlayerPrefs.SetFloat("Coins", 500);
        PlayerPrefs.SetInt("Active1", 3);
        Click("Reset");
        Assert.Equal(0, PlayerPrefs.GetFloat("Coins"));
        Assert.Equal(10, PlayerPrefs.GetInt("Active1"));
    }

    [Fact]
    public void FirstLaunchWipesOnceAndMarksTheAbilitySlotsEmpty()
    {
        Assert.Equal(new[] { 10, 10, 10 }, new[] { 0, 1, 2 }.Select(slot => PlayerPrefs.GetInt("Active" + slot)));
        PlayerPrefs.SetFloat("Coins", 50);
        // A later load does not wipe the prefs again, so the 50 coins stay.
        Load(0);
        Assert.Equal(50, PlayerPrefs.GetFloat("Coins"));
    }
}
