/*
 * Drives whole flights in the Game scene through FlightTest's Fly, TakeOff and LandAhead and
 * checks the plane, cameras, rewards and scene changes that follow. Each test sets the mission's
 * airports, plane and reward before the scene loads, presses on-screen controls through host, and
 * reads the state straight off PlaneMovement and Settings. Airports sit 5000 apart along z, so
 * flying straight from airport 1 meets airport 2 first, and several tests count on that.
 */
using UnityEngine;
using Xunit;

public class FlightTests : FlightTest
{
    [Fact]
    public void ThePlaneStartsOnTheTakeoffAirportWithOneCamera()
    {
        Fly(3, 4, 14);
        Assert.Equal("Plane14(Clone)", Plane.name);
        Assert.Equal(GameObject.Find("Airport3StartingPoint").transform.position.ToString(), Plane.transform.position.ToString());
        Assert.True(Plane.grounded);
        Assert.Equal(0, Plane.speed);
        Assert.Single(Settings.cameras, c => c.enabled);
    }

    [Fact]
    public void FullThrottleAndThePulledStickTakeOffAndClimb()
    {
        Fly(1, 2);
        TakeOff();
        // TakeOff has already run six seconds of throttle and stick, so the plane must be airborne
        // at flying speed; the height is then read twice, a second apart, to show it is still
        // climbing.
        Assert.True(Plane.speed >= Plane.minimumAirspeed);
        Assert.False(Plane.grounded);
        float height = Plane.transform.position.y;
        Assert.True(height > 30);
        host.Wait(1);
        Assert.True(Plane.transform.position.y > height);
    }

    [Theory]
    [InlineData("reversed", 1)]
    [InlineData("accelerometerhigh", 0)]
    public void TheJoystickOptionsChangeWhatLiftsTheNose(string option, float stick)
    {
        PlayerPrefs.SetString("optionjoystick", option);
        Fly(1, 2);
        host.Hold("Throttle", 0, 1);
        host.Release();
        host.Wait(5);
        // The Stick control exists only with the reversed option; with accelerometerhigh the nose
        // is lifted by a tilt command instead, chosen below by a stick value of 0.
        Assert.Equal(option == "reversed", GameObject.Find("Stick"));
        if (stick != 0) host.Hold("Stick", 0, stick);
        else host.Execute("tilt 0 -1 0");
        host.Wait(1);
        Assert.False(Plane.grounded);
        Assert.True(Plane.transform.position.y > Scenes.RunwayTop + 5);
    }

    [Fact]
    public void TheStickBanksAndTurnsThePlane()
    {
        Fly(1, 2);
        TakeOff();
        host.Hold("Stick", 1, 0);
        host.Wait(0.5f);
        host.Hold("Stick", 0, 0);
        host.Release();
        float bank = Plane.transform.eulerAngles.z;
        // A z angle of 270 to 355 is a roll of 5 to 90 degrees the negative way, so half a second
        // of stick to the right must have banked the plane; two seconds on, heading and x show it
        // turned toward positive x.
        Assert.InRange(bank, 270, 355);
        host.Wait(2);
        Assert.InRange(Plane.transform.eulerAngles.y, 5, 180);
        Assert.True(Plane.transform.position.x > 5);
    }

    [Theory]
    [InlineData("hard", 2000)]
    [InlineData("easy", 1000)]
    [InlineData("normal", 1500)]
    public void TheDifficultySetsTheMinimumAirspeed(string difficulty, float minimum)
    {
        PlayerPrefs.SetString("optiondifficulty", difficulty);
        // The callback runs after MainMenu and Game have loaded but before the first frame, so the
        // prefab's hard and easy minimums are set in time; normal keeps what the prefab holds.
        Fly(1, 2, 35, 20, () =>
        {
            PlaneMovement prefab = ((GameObject)Resources.Load("Plane35")).GetComponent<PlaneMovement>();
            prefab.hardMinimumAirspeed = 2000;
            prefab.easyMinimumAirspeed = 1000;
        });
        Assert.Equal(minimum, Plane.minimumAirspeed);
    }

    [Fact]
    public void LandingAtTheDestinationPaysTheReward()
    {
        PlayerPrefs.SetInt("coins", 5);
        Fly(1, 2, 26, 12);
        TakeOff();
        LandAhead();
        Assert.Equal(2, Plane.landedAtAirport);
        host.Wait(2.8f);
        // The reward arrives between 2.8 and 3.2 seconds after stopping: still 5 coins, then 5 +
        // 12 = 17, saved to the prefs as well.
        Assert.Equal(5, Locks.coins);
        host.Wait(0.4f);
        Assert.Equal(17, Locks.coins);
        Assert.Equal(17, PlayerPrefs.GetInt("coins"));
        Assert.Equal("Points: 12", Find<UILabel>("Reward").text);
        Assert.Equal(0, Time.timeScale);
        Assert.False(GameObject.Find("Dials"));
        Vector3 stopped = Plane.transform.position;
        host.Tap("SuccessOk");
        Assert.Equal("MenuMissionSelect", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        // After the success screen all three mission borders take off from airport 2, where the
        // plane landed, and flying one puts the plane back on the ground at its stopped spot.
        for (int n = 1; n <= 3; n++) Assert.Equal(2, Find<SelectMissionButton>("Border" + n).takeoffAirport);
        host.Tap("Border1");
        Assert.Equal(stopped.ToString(), Plane.transform.position.ToString());
        Assert.True(Plane.grounded);
    }

    [Fact]
    public void LandingAtAnotherAirportPaysNothing()
    {
        Fly(1, 3);
        TakeOff();
        LandAhead();
        // Flying from 1 toward 3 still meets airport 2 first, so the landing there pays nothing
        // and shows no success screen.
        Assert.Equal(2, Plane.landedAtAirport);
        host.Wait(5);
        Assert.Equal(0, Locks.coins);
        Assert.False(GameObject.Find("MissionSuccess"));
    }

    [Fact]
    public void CrashingIntoTheSeaExplodesAndReturnsToTheMainMenu()
    {
        Fly(1, 2);
        TakeOff();
        host.Hold("Stick", 0, 1);
        // Full forward stick dives into the sea; the loop waits up to 300 steps of 0.02 seconds, 6
        // seconds, until the plane object is switched off, and the scene is still Game at 5.5
        // seconds and MainMenu by 6.1.
        for (int i = 0; i < 300 && Plane.gameObject.activeSelf; i++) host.Wait(0.02f);
        Vector3 wreck = Plane.transform.position;
        Assert.True(wreck.y < 5);
        Assert.True(Plane.explosion.activeSelf);
        Assert.Equal(wreck.ToString(), Plane.explosion.transform.position.ToString());
        Assert.Equal(1, Settings.cameraIndex);
        host.Wait(5.5f);
        Assert.Equal("Game", Application.loadedLevelName);
        host.Wait(0.6f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void PauseStopsTimeAndOffersTheMenu()
    {
        Fly(1, 2);
        host.Tap("PauseButton");
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameObject.Find("MainMenuButton") && GameObject.Find("ExitGame"));
        host.Tap("BackToGame");
        Assert.Equal(1, Time.timeScale);
        Assert.False(GameObject.Find("BackToGame"));
        // An application pause stops time like the pause button and leaves the menu up, so
        // MainMenuButton can be tapped next.
        Engine.ApplicationPause(true);
        Assert.Equal(0, Time.timeScale);
        host.Tap("MainMenuButton");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Fly(1, 2);
        host.Tap("PauseButton");
        Assert.False(host.Execute("tap ExitGame"));
    }

    [Fact]
    public void TheCamerasFollowThePlaneAndChangeCameraMovesToTheNext()
    {
        Fly(1, 2);
        host.Hold("Throttle", 0, 1);
        host.Wait(3);
        Vector3 plane = Plane.transform.position;
        Assert.True(plane.z > 200);
        Vector3 follow = Settings.planeFollow.transform.position;
        Assert.True(follow.z < plane.z - 10 && follow.y > plane.y, follow + " " + plane);
        Assert.True(Vector3.Distance(Settings.wingCamera.transform.position, plane) < 15);
        Assert.Equal(0, Settings.cameraIndex);
        // ChangeCamera(false) steps through the cameras and wraps: index 0 to 1, then back to 0.
        Settings.ChangeCamera(false);
        Assert.Equal(1, Settings.cameraIndex);
        Assert.True(Settings.cameras[1].enabled && !Settings.cameras[0].enabled);
        Settings.ChangeCamera(false);
        Assert.True(Settings.cameras[0].enabled && !Settings.cameras[1].enabled);
    }

    [Fact]
    public void TheDistanceFallsAsThePlaneNearsTheDestination()
    {
        Fly(1, 2);
        UILabel label = Settings.distance.GetComponent<UILabel>();
        // The label starts at 5900 and must drop by more than 300 during two seconds of flight
        // after takeoff.
        Assert.Equal("5900", label.text);
        TakeOff();
        float before = float.Parse(label.text);
        host.Wait(2);
        Assert.True(float.Parse(label.text) < before - 300);
    }
}
