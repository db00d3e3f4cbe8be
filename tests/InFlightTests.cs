/*
 * Follows the flight tips and the auto-landing offer through real flights, reading which named
 * objects are active and what the tips saved to the prefs. The tips go from accelerator to
 * joystick to direction as the flight goes on, and each saved false flag keeps its tip away later.
 * The auto-landing tests fly into the destination's zone, where the offer pauses time until Yes or
 * No.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InFlightTests : FlightTest
{
    private static bool Active(string name) { return GameObject.Find(name); }

    [Fact]
    public void TheTipsFollowTheFlightAndStayDismissed()
    {
        Fly(1, 2);
        Assert.True(Active("TipAccelerator"));
        // Of StopTip0 to StopTip8 only StopTip2 may be active at the start.
        Assert.Equal(new[] { "StopTip2" }, Enumerable.Range(0, 9).Select(i => "StopTip" + i).Where(Active));
        host.Hold("Throttle", 0, 1);
        host.Release();
        host.Wait(1);
        Assert.True(Plane.speed >= Plane.minimumAirspeed);
        Assert.False(Active("TipAccelerator"));
        Assert.True(Active("TipJoystick"));
        host.Wait(4);
        host.Hold("Stick", 0, -1);
        host.Wait(1);
        host.Hold("Stick", 0, 0);
        host.Release();
        Assert.False(Active("TipJoystick"));
        Assert.True(Active("TipDirection"));
        Assert.Equal("false", PlayerPrefs.GetString("tips_showTakeoff"));
        host.Wait(9);
        Assert.False(Active("TipDirection"));
        Assert.Equal("false", PlayerPrefs.GetString("tips_showDestinationDir"));
        // A second flight in the same test reads the saved false flags, so none of the three tips
        // comes back.
        Fly(1, 2);
        Assert.False(Active("TipAccelerator"));
        TakeOff();
        Assert.False(Active("TipJoystick") || Active("TipDirection"));
    }

    [Fact]
    public void NoJoystickTipWithAnotherJoystickOption()
    {
        PlayerPrefs.SetString("optionjoystick", "reversed");
        Fly(1, 2);
        host.Hold("Throttle", 0, 1);
        host.Wait(1);
        Assert.False(Active("TipAccelerator") || Active("TipJoystick"));
    }

    [Fact]
    public void WithHelpsOffNoTipShows()
    {
        PlayerPrefs.SetString("optionhelps", "off");
        Fly(1, 2);
        TakeOff();
        Assert.DoesNotContain(Engine.ActiveObjects, go => go.name.StartsWith("Tip") || go.name.StartsWith("StopTip"));
    }

    [Fact]
    public void EachLandingCountsAndFromTheFourthHelpsAreOff()
    {
        PlayerPrefs.SetInt("tips_successfulLandings", 3);
        Fly(1, 2);
        Assert.True(Settings.helpsOn);
        TakeOff();
        LandAhead();
        // The 3.2-second wait covers the span after which the landing test sees the reward paid;
        // the count goes from 3 to 4 and, at four, helps switch off both in the prefs and in
        // Settings.
        host.Wait(3.2f);
        Assert.Equal(4, PlayerPrefs.GetInt("tips_successfulLandings"));
        Assert.Equal("off", PlayerPrefs.GetString("optionhelps"));
        Assert.False(Settings.helpsOn);
    }

    // Flies from airport 1 into the destination's auto-land zone, which starts 1000 before its runway.
    private void FlyIntoTheAutoLandZone()
    {
        TakeOff();
        // Waits up to 300 steps of 0.1 seconds, 30 seconds of flight, for the Yes button to
        // appear.
        for (int i = 0; i < 300 && !Active("Yes"); i++) host.Wait(0.1f);
    }

    [Fact]
    public void YesLandsAutomaticallyForHalfTheReward()
    {
        Fly(1, 2, 35, 30);
        FlyIntoTheAutoLandZone();
        Assert.True(Active("AutoLandAlert") && Active("No"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Active("MainMenuButton"));
        host.Tap("Yes");
        Assert.False(Active("AutoLandAlert") || Active("Yes"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(GameObject.Find("Airport2FinishPoint").transform.position.ToString(), Plane.transform.position.ToString());
        Assert.Equal(0, Plane.speed);
        Assert.Equal(1, Settings.cameraIndex);
        host.Wait(5.8f);
        Assert.Equal(0, Locks.coins);
        host.Wait(0.4f);
        // The coins arrive between 5.8 and 6.2 seconds after the automatic landing: half of the
        // reward of 30, so 15.
        Assert.Equal(15, Locks.coins);
        Assert.Equal("Points: 15", Find<UILabel>("Reward").text);
    }

    [Fact]
    public void NoClosesTheOfferAndTheFlightGoesOn()
    {
        Fly(1, 2);
        FlyIntoTheAutoLandZone();
        float z = Plane.transform.position.z;
        host.Tap("No");
        Assert.False(Active("AutoLandAlert") || Active("No"));
        host.Wait(1);
        Assert.True(Plane.transform.position.z > z + 100);
        Assert.False(Active("Yes"));
    }

    [Fact]
    public void OnlyTheDestinationsZoneOffersAutoLandingAndLeavingItClosesTheOffer()
    {
        Fly(1, 3);
        TakeOff();
        host.Wait(16);
        // Flying from 1 to 3 the plane is by now around airport 2, whose runway starts at 5000,
        // yet no offer opened; the next calls feed the trigger events by hand.
        Assert.InRange(Plane.transform.position.z, 4500, 7000);
        Assert.False(Active("Yes"));
        Helps helps = Settings.helps;
        helps.EnterTriggered(GameObject.Find("Airport2AutoLandZone"));
        Assert.False(helps.alertUp);
        helps.EnterTriggered(helps.destination);
        Assert.True(Active("Yes"));
        // Leaving airport 2's zone leaves the destination's offer up; only leaving the
        // destination's zone closes it and puts time back to 1.
        helps.ExitTriggered(GameObject.Find("Airport2AutoLandZone"));
        Assert.True(helps.alertUp);
        helps.ExitTriggered(helps.destination);
        Assert.False(Active("Yes"));
        Assert.Equal(1, Time.timeScale);
    }
}
