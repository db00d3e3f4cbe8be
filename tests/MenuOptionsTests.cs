/*
 * Taps the options screen's four buttons and reads back both the saved prefs and which overlay
 * textures are shown. Each button cycles its option through a fixed order and shows exactly one of
 * its overlays; Done saves, and a restart brings the same choices back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuOptionsTests : GameTest
{
    /// <summary>
    /// ShownOverlays keeps this order and the expected arrays are compared element by element, so
    /// they must list joystick, difficulty, helps and sound in that order.
    /// </summary>
    private static readonly string[] overlays =
    {
        "JoystickNormal", "JoystickReversed", "AccelerometerLow", "AccelerometerHigh",
        "Normal", "Hard", "Easy", "HelpsOn", "HelpsOff", "SoundOn", "SoundOff",
    };

    private static string[] ShownOverlays() { return overlays.Where(Shown).ToArray(); }

    [Fact]
    public void EachButtonCyclesItsOptionAndShowsOneOverlay()
    {
        Start("MenuOptions");
        Assert.Equal(new[] { "JoystickNormal", "Normal", "HelpsOn", "SoundOn" }, ShownOverlays());
        // Four taps run normal through reversed, accelerometerlow and accelerometerhigh back to
        // normal; difficulty then runs hard, easy and back to normal in three.
        string[] joystick = { "reversed", "accelerometerlow", "accelerometerhigh", "normal" };
        string[] joystickOverlays = { "JoystickReversed", "AccelerometerLow", "AccelerometerHigh", "JoystickNormal" };
        for (int i = 0; i < 4; i++)
        {
            host.Tap("Joystick");
            Assert.Equal(joystick[i], PlayerPrefs.GetString("optionjoystick"));
            Assert.Equal(new[] { joystickOverlays[i], "Normal", "HelpsOn", "SoundOn" }, ShownOverlays());
        }
        string[] difficulty = { "hard", "easy", "normal" };
        string[] difficultyOverlays = { "Hard", "Easy", "Normal" };
        for (int i = 0; i < 3; i++)
        {
            host.Tap("Difficulty");
            Assert.Equal(difficulty[i], PlayerPrefs.GetString("optiondifficulty"));
            Assert.Equal(new[] { "JoystickNormal", difficultyOverlays[i], "HelpsOn", "SoundOn" }, ShownOverlays());
        }
        host.Tap("Helps");
        host.Tap("Sound");
        Assert.Equal("off", PlayerPrefs.GetString("optionhelps"));
        Assert.Equal("off", PlayerPrefs.GetString("optionsound"));
        Assert.Equal(new[] { "JoystickNormal", "Normal", "HelpsOff", "SoundOff" }, ShownOverlays());
        // Sound toggles: a second tap turns it back on.
        host.Tap("Sound");
        Assert.Equal("on", PlayerPrefs.GetString("optionsound"));
    }

    [Fact]
    public void DoneSavesAndTheReopenedScreenShowsTheStoredChoices()
    {
        Start("MenuOptions");
        host.Tap("Joystick");
        host.Tap("Difficulty");
        host.Tap("Sound");
        host.Tap("Done");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // Restart keeps the prefs file, so the reopened screen shows joystick, difficulty and
        // sound one step along and helps untouched.
        Restart();
        host.Tap("Options");
        Assert.Equal(new[] { "JoystickReversed", "Hard", "HelpsOn", "SoundOff" }, ShownOverlays());
    }

    [Fact]
    public void TurningHelpsOnAgainRearmsTheTips()
    {
        PlayerPrefs.SetString("optionhelps", "off");
        PlayerPrefs.SetString("tips_showAccel", "false");
        PlayerPrefs.SetString("tips_showTakeoff", "false");
        PlayerPrefs.SetString("tips_showDestinationDir", "false");
        PlayerPrefs.SetInt("tips_successfulLandings", 4);
        Start("MenuOptions");
        // Switching helps back on resets the three tip flags to "true" and the landing count to 0.
        host.Tap("Helps");
        Assert.Equal("on", PlayerPrefs.GetString("optionhelps"));
        Assert.Equal("true", PlayerPrefs.GetString("tips_showAccel"));
        Assert.Equal("true", PlayerPrefs.GetString("tips_showTakeoff"));
        Assert.Equal("true", PlayerPrefs.GetString("tips_showDestinationDir"));
        Assert.Equal(0, PlayerPrefs.GetInt("tips_successfulLandings"));
    }
}
