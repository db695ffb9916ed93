/*
 * Each test opens scenes with Example.Open and acts through Example.Run, so every click runs one
 * engine frame, then checks GUI.drawn, PlayerPrefs, the loaded scene or what Mixpanel was sent.
 * All engine state is static and shared, so the constructor resets prefs and flags, and each test
 * opens a scene, which clears the objects, before acting. The helpers find a drawn control by its
 * text and click the middle of its rect.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The menu, the room selection and the levels, run through the example's scenes and
// commands as a user would.
public class SceneTests
{
    public SceneTests()
    {
        // xUnit creates a new instance for each test, so this runs before each; no test here sets
        // PlayerPrefs.path, so prefs stay in memory and Save writes no file.
        PlayerPrefs.DeleteAll();
        Application.isEditor = false;
        Example.originalUI = false;
    }

    static IEnumerable<string> Texts() { return GUI.drawn.Select(control => control.text); }

    /// <summary>
    /// Run flips Y from the top back to the engine's origin and GUI's hit test flips it again, so a
    /// rect (100, 200, 50, 40) is clicked at 125, 220, inside it.
    /// </summary>
    static void Click(Rect rect) { Example.Run("click " + (rect.x + rect.width / 2) + " " + (rect.y + rect.height / 2)); }

    static void Click(string text) { Click(GUI.drawn.First(control => control.text == text).rect); }

    static Menu TheMenu() { return UnityEngine.Object.FindObjectsOfType<Menu>().Single(); }

    [Fact]
    public void FirstLaunchStoresLevelZeroAndReadsStartASavedLevelReadsContinue()
    {
        Example.Open(0);
        Assert.True(PlayerPrefs.HasKey("LastPlayedLevel"));
        Assert.Contains("Start", Texts());
        PlayerPrefs.SetInt("LastPlayedLevel", 1);
        Example.Open(0);
        Assert.Contains("Continue", Texts());
    }

    [Fact]
    public void ContinueLoadsTheSceneBelowFiveAndTheTowerSelectorFromFiveOn()
    {
        PlayerPrefs.SetInt("LastPlayedLevel", 1);
        Example.Open(0);
        Click("Continue");
        // Saved level 1 opens scene 4 directly; saved level 2 goes through the tower selector,
        // which is handed CameFrom Other and IntLevelWanted 5.
        Assert.Equal(4, Application.loadedLevel);
        Assert.False(PlayerPrefs.HasKey("IntLevelWanted"));

        PlayerPrefs.SetInt("LastPlayedLevel", 2);
        Example.Open(0);
        Click("Continue");
        Assert.Equal("towerSelector", Application.loadedLevelName);
        Assert.Equal("Other", PlayerPrefs.GetString("CameFrom"));
        Assert.Equal(5, PlayerPrefs.GetInt("IntLevelWanted"));
    }

    [Theory]
    [InlineData("Room Select", 2)]
    [InlineData("Credits", 1)]
    public void AMenuButtonLoadsItsScene(string button, int scene)
    {
        Example.Open(0);
        Click(button);
        Assert.Equal(scene, Application.loadedLevel);
    }

    [Fact]
    public void OptionsShowTheVolumeScreenInsteadOfTheMenuUntilBack()
    {
        Example.Open(0);
        Click("Options");
        // One more frame, so GUI.drawn holds a frame drawn wholly with the options up rather than
        // the click's own frame.
        Example.Run("wait 0.02");
        Assert.True(OptionsManagerOld.instance.displayOptions);
        // Only the options' five controls: the menu draws nothing meanwhile.
        Assert.Equal(new[] { "Label", "Slider", "Label", "Slider", "Button" }, GUI.drawn.Select(control => control.kind));
        Click("Back");
        Example.Run("wait 0.02");
        Assert.False(OptionsManagerOld.instance.displayOptions);
        Assert.Contains("Options", Texts());
    }

    [Fact]
    public void StoreCountsTheVisitTellsMixpanelAndCreatesOnlyMissingTotals()
    {
        PlayerPrefs.SetInt("Store Counter", 2);
        PlayerPrefs.SetInt("totalGoldPurchases", 7);
        Example.Open(0);
        Click("Store");
        // The Store opens scene 17; the counter goes from 2 to 3 and that count is sent; an
        // existing total keeps its 7.
        Assert.Equal(17, Application.loadedLevel);
        Assert.Equal(3, PlayerPrefs.GetInt("Store Counter"));
        Assert.Equal(Mixpanel.DistinctID, Mixpanel.sent.Last().distinctId);
        Assert.Equal(3, Mixpanel.sent.Last().properties["Store Opened Counter"]);
        Assert.True(PlayerPrefs.HasKey("totalPowerupsPurchased"));
        Assert.Equal(7, PlayerPrefs.GetInt("totalGoldPurchases"));
    }

    [Fact]
    public void AVolumeChangedOnTheOptionsScreenIsHeardAtTheNextClick()
    {
        Example.Open(0);
        AudioSource click = TheMenu().GetComponent<AudioSource>();
        Click("Options");
        Example.Run("wait 0.02");
        Rect effects = GUI.drawn.Last(control => control.kind == "Slider").rect;
        // A press a quarter across the effects slider gives (x - rect.x) / width = 0.25; the
        // menu's click sound takes it only at the next click.
        Example.Run("click " + (effects.x + effects.width / 4) + " " + (effects.y + 1));
        Assert.Equal(1, click.volume);
        Click("Back");
        Example.Run("wait 0.02");
        Click("Credits");
        Assert.Equal(0.25f, click.volume);
    }

    [Fact]
    public void TheOriginalLayoutHasNoStoreAndBothDrawTitleAndVersion()
    {
        Example.Open(0);
        Assert.Contains("Store", Texts());
        Assert.Contains("Midnight Terrors", Texts());
        Assert.Contains("0.2.1", Texts());

        Example.originalUI = true;
        Example.Open(0);
        Assert.DoesNotContain("Store", Texts());
        // The original layout puts Room Select at 52% of the 1920-pixel width, 998.4.
        Assert.Equal(1920 * .52f, GUI.drawn.First(control => control.text == "Room Select").rect.x);
        Assert.Contains("Midnight Terrors", Texts());
        Assert.Contains("0.2.1", Texts());
    }

    [Fact]
    public void TheBackgroundCoversTheScreenAndTheGlowMatchesIt()
    {
        Example.Open(0);
        // The screen's 1920 width at the 1024:768 shape is 1440 high, centred as -960, -720.
        Assert.Equal(new Rect(-960, -720, 1920, 1440), TheMenu().MainMenu.pixelInset);
        Assert.Equal(new Rect(-960, -720, 1920, 1440), TheMenu().MainMenuGlow.pixelInset);
    }

    [Fact]
    public void TheSwitchTogglesGlowSoundAndBackgroundAndAwardsEachTime()
    {
        Example.Open(0);
        Menu menu = TheMenu();
        FMOD.Studio.ParameterInstance lights = Camera.main.GetComponent<FMOD_StudioEventEmitter>().getParameter("Lights");
        // In GUI coordinates this lies on the light switch, while 1600 690 in the next test falls
        // beside it.
        Example.Run("click 1670 690");
        Assert.False(menu.MainMenuGlow.enabled);
        Assert.Equal(1, lights.value);
        Assert.Equal("creepy", menu.MainMenu.texture.name);
        Assert.Equal(1, PlayerPrefs.GetInt("Achievement BedtimeCasey"));

        // Clearing the award shows that the second toggle, back to the lit menu, awards it again.
        PlayerPrefs.DeleteAll();
        Example.Run("click 1670 690");
        Assert.True(menu.MainMenuGlow.enabled);
        Assert.Equal(0, lights.value);
        Assert.Equal("menu", menu.MainMenu.texture.name);
        Assert.Equal(1, PlayerPrefs.GetInt("Achievement BedtimeCasey"));
    }

    [Fact]
    public void TheSwitchIgnoresAPressBesideItOrWhileTheOptionsShow()
    {
        Example.Open(0);
        Example.Run("click 1600 690");
        Click("Options");
        Example.Run("click 1670 690");
        Assert.True(TheMenu().MainMenuGlow.enabled);
        Assert.False(PlayerPrefs.HasKey("Achievement BedtimeCasey"));
    }

    [Fact]
    public void TheGlowBlendsTowardsANewRandomBrightnessEveryFlicker()
    {
        Example.Open(0);
        GUITexture glow = TheMenu().MainMenuGlow;
        List<float> alphas = new List<float>();
        for (int frame = 0; frame < 50; frame++)
        {
            Example.Run("wait 0.02");
            alphas.Add(glow.color.a);
        }
        // One second is five flickers of ten frames each; a glow that stopped flickering or jumped
        // without blending would hold far fewer values.
        Assert.True(alphas.Distinct().Count() > 40);
        Assert.All(alphas, alpha => Assert.InRange(alpha, 0, 1));
    }

    [Fact]
    public void RoomKeysAreWrittenWhereMissingInABuildAndOnEveryRunInTheEditorAndRoomOneIsUnlocked()
    {
        PlayerPrefs.SetInt("Room 2", 1);
        Example.Open(2);
        Assert.Equal(1, PlayerPrefs.GetInt("Room 1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Room 2"));

        Application.isEditor = true;
        Example.Open(2);
        // In the editor the room keys are written again on each open, so the preset Room 2 is
        // reset to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Room 2"));
    }

    [Fact]
    public void RoomSelectionDrawsOneButtonPerUnlockedRoomAndLoadsItsScene()
    {
        Example.Open(2);
        Assert.Equal(new[] { "Back to Menu", "Room 1" }, Texts());
        Click("Room 1");
        // Room 1 loads scene 5 and Room 2 scene 4; Back to Menu loads scene 0.
        Assert.Equal(5, Application.loadedLevel);
        PlayerPrefs.SetInt("Room 2", 1);
        Example.Open(2);
        Assert.Equal(new[] { "Back to Menu", "Room 1", "Room 2" }, Texts());
        Click("Room 2");
        Assert.Equal(4, Application.loadedLevel);
        Example.Open(2);
        Click("Back to Menu");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Fire2DestroysTheMonstersItKillsAndSparesTheRest()
    {
        Example.Open(3);
        Example.Run("press Fire1");
        Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<MonsterHealth>().Length);
        Example.Run("press Fire2");
        // Fire1 kills none; Fire2 leaves only the 20000 monster, at 10000, so the 50 and 5000 ones
        // were destroyed.
        Assert.Equal(10000, UnityEngine.Object.FindObjectsOfType<MonsterHealth>().Single().health);
    }
}
