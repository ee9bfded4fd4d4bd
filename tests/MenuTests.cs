/*
 * Tests the menus: which canvases show at start, in pause, in help and settings, on game over and
 * at the end; which language the labels use; what New Game and Load Game save and load; how
 * settings change the mouse, crouch, mixer volumes and language; and when Escape has an effect.
 * ShownMenus lists the enabled canvases among Menus in that fixed order, so each assertion
 * compares the whole set of shown menus at once.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Expected arrays in the tests must list canvases in this order, because ShownMenus keeps it.
    /// </summary>
    static readonly string[] Menus = { "START_MENU", "ZADANIE_Canvas", "PAUSE_Convas", "HELPconvas", "SETTINGS", "GAME_OVER", "GAME_END", "QEST_TEXT" };

    static string[] ShownMenus => Menus.Where(Shown).ToArray();

    static int Scene => SceneManager.GetActiveScene().buildIndex;

    /// <summary>
    /// Reads an exposed parameter of the menu's AudioMixer, in decibels; the pause test expects
    /// -80, the mixer's lowest level, for muted sound effects.
    /// </summary>
    static float Mixer(string name)
    {
        Get<Menu>("All MENU")._mastmixer.GetFloat(name, out var value);
        return value;
    }

    [Fact]
    public void StartMenuOpensAloneInTheMachineLanguage()
    {
        Assert.Equal(0, Scene);
        Assert.Equal(new[] { "START_MENU" }, ShownMenus);
        Assert.True(Cursor.visible);
        Assert.Equal("New Game", Text("New Game"));
        Assert.Equal("Download the Game", Text("Load Game"));
        Do("wait 3");
        // After 3 s the fade image is almost fully transparent, so the opening fade-in has
        // finished.
        Assert.True(Get<UnityEngine.UI.RawImage>("FadeImag").color.a < 0.01f);
    }

    [Fact]
    public void LabelsFollowTheRussianMachineUnlessAnotherLanguageWasSaved()
    {
        var culture = CultureInfo.CurrentUICulture;
        try
        {
            // With a Russian UI culture and no save, labels start in Russian. A saved LangSell of
            // 2 then overrides the culture with English.
            CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
            Fresh();
            Assert.Equal("Новая Игра", Text("New Game"));
            WriteSave("{\"LangSell\":2}");
            Fresh();
            Do("wait 0.1");
            Assert.Equal("New Game", Text("New Game"));
        }
        finally
        {
            // Restoring the culture keeps later tests in the machine language, since they run one
            // after another.
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void NewGameResetsSavesAndTellsTheStoryThenContinueEntersTheLevel()
    {
        // Non-zero progress is set first so that the zeros written by New Game are a real reset.
        AllScore._hourLevel = 3;
        AllScore._tmtLevel = 3;
        Do("click New Game");
        Assert.Equal(0, Saved.s_hourLevel);
        Assert.Equal(0, Saved.s_tmtLevel);
        Assert.True(Get<Fading2V>("FadeImag")._feiding);
        Do("wait 1.9");
        Assert.False(Shown("ZADANIE_Canvas"));
        Do("wait 0.2");
        // The story canvas appears between 1.9 and 2.1 s, after the fade; Continue likewise
        // switches to scene 1 within that window.
        Assert.True(Shown("ZADANIE_Canvas"));
        Assert.Equal("SALVATION FROM DREAMS", Text("Title"));
        Assert.StartsWith("The evil sorcerer Watchmaker", Text("Story"));
        Do("click Continue", "wait 1.9");
        Assert.Equal(0, Scene);
        Do("wait 0.2");
        Assert.Equal(1, Scene);
        Assert.Equal(new[] { "QEST_TEXT" }, ShownMenus);
    }

    [Fact]
    public void LoadGameEntersTheLevelAtTheSavedHour()
    {
        WriteSave("{\"s_levelName\":1,\"s_hourLevel\":2,\"s_tmtLevel\":2,\"s_booltmLevel\":[true,true,false,false]}");
        Do("click Load Game", "wait 2.1");
        Assert.Equal(1, Scene);
        Do("wait 0.1");
        Assert.Equal("0/3", Text("KeyRecd_Text"));
        Assert.Equal("<color=orange>2</color>/<color=orange>4</color>", Text("HourText"));
    }

    [Fact]
    public void LoadGameStaysInTheMenuWithoutASaveOrWithASaveOfTheMenu()
    {
        Do("click Load Game", "wait 3");
        Assert.Equal(0, Scene);
        Do("click New Game");
        // New Game wrote a save whose s_levelName is 0, the menu scene, and Load Game must not act
        // on that either.
        Fresh();
        Assert.Equal(0, Saved.s_levelName);
        Do("click Load Game", "wait 3");
        Assert.Equal(0, Scene);
        Assert.Equal(new[] { "START_MENU" }, ShownMenus);
    }

    [Fact]
    public void EnteringTheLevelSavesAndTheNextStartReadsItBack()
    {
        Do("click Help / Settings", "click ToggleMouseINV", "slide SliderMouse 6.5", "click Close");
        // Settings changed in the menu are not written until the level is entered.
        Assert.False(File.Exists(SaveFile));
        EnterLevel();
        var saved = Saved;
        Assert.Equal(1, saved.s_levelName);
        Assert.Equal(2, saved.LangSell);
        Assert.True(saved.s_mouseinvert);
        Assert.Equal(6.5f, saved.s_mouseSpeed);
        Fresh();
        Assert.Equal(1, AllScore._LevelIndex);
        Assert.True(Get<UnityEngine.UI.Toggle>("ToggleMouseINV").isOn);
        Assert.True(CameraFPS._invetmouse);
        // The restart read back the saved mouse speed 6.5, so a mouse x of 10 turns 65°, and sin
        // 65° ≈ 0.906 is forward.x.
        Do("click Load Game", "wait 2.5", "mouse 10 0");
        Assert.Equal(0.906f, Player.transform.forward.x, 3); // turned 65°, not 40°
    }

    [Fact]
    public void EscapePausesTheLevelAndThePauseMenuLeadsBackOutOrAway()
    {
        EnterLevel();
        Do("key Escape");
        Assert.Equal(new[] { "PAUSE_Convas", "QEST_TEXT" }, ShownMenus);
        Assert.Equal(0, Time.timeScale);
        // Pausing also mutes sound effects, besides setting timeScale to 0.
        Assert.Equal(-80, Mixer("SoundEffectVoll"));
        Assert.True(Cursor.visible);
        var at = Player.transform.position;
        Do("key W 0.5");
        Assert.Equal(at, Player.transform.position);
        Do("key Escape");
        Assert.Equal(new[] { "QEST_TEXT" }, ShownMenus);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Cursor.visible);
        Do("key Escape", "click Help / Settings");
        Assert.Equal(new[] { "PAUSE_Convas", "HELPconvas", "SETTINGS", "QEST_TEXT" }, ShownMenus);
        Do("click Close", "click Back in the Game", "wait 0.1");
        Assert.Equal(new[] { "QEST_TEXT" }, ShownMenus);
        Assert.Equal(1, Time.timeScale);
        // Deleting the save shows that Main Menu from the pause menu writes a new one, with
        // s_levelName 1.
        File.Delete(SaveFile);
        Do("key Escape", "click Main Menu", "wait 0.1");
        Assert.Equal(0, Scene);
        Assert.Equal(new[] { "START_MENU" }, ShownMenus);
        Assert.Equal(1, Saved.s_levelName);
        Do("click Quit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void EscapeDoesNothingInTheStartMenuOrOnTheGameOverScreen()
    {
        Do("key Escape");
        Assert.Equal(new[] { "START_MENU" }, ShownMenus);
        EnterLevel();
        // Calls the game-over handler directly; Escape must then neither open the pause menu nor
        // set m_isPause.
        Get<Menu>("All MENU").MGameOver();
        Do("key Escape");
        Assert.Equal(new[] { "GAME_OVER" }, ShownMenus);
        Assert.False(Get<Menu>("All MENU").m_isPause);
    }

    [Fact]
    public void SettingsChangeTheMouseCrouchVolumesAndLanguage()
    {
        Do("click Help / Settings", "click ToggleMouseINV", "click ToggleCrouch", "slide SliderMouse 6.44", "wait 0.1");
        Assert.True(AllScore._moseInvers);
        Assert.True(CameraFPS._invetmouse);
        Assert.True(AllScore._\u0441rouCtr);
        Assert.Equal(6.44f, AllScore._moseSpeed);
        // The label shows one decimal, so 6.44 appears as "6.4".
        Assert.Equal("6.4", Text("MouseSpeed"));
        Do("slide SliderMusic -20", "slide SliderSound -10");
        Assert.Equal(-20, Mixer("MusikVol"));
        Assert.Equal(-10, Mixer("SoundEffectVoll"));
        // The language buttons are clicked by their labels, and the other labels change 0.1 s
        // later.
        Do("click Русский", "wait 0.1");
        Assert.Equal("Новая Игра", Text("New Game"));
        Assert.Equal("Инверсия Мышь", Text("ToggleMouseINV"));
        Do("click English", "wait 0.1");
        Assert.Equal("New Game", Text("New Game"));
    }
}
