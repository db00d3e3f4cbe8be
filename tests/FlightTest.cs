// Flights in the Game scene as a mission row starts them: the mission's statics set, then "Game"
// loaded. Airport n's runway runs along z from (n - 1) * 5000, so flying straight ahead from one
// airport reaches the next.
using UnityEngine;

public abstract class FlightTest : GameTest
{
    protected static Settings Settings { get { return Find<Settings>("Settings"); } }
    protected static PlaneMovement Plane { get { return Settings.planeMovement; } }

    protected void Fly(int from, int to, int plane = 35, int reward = 20, System.Action loaded = null)
    {
        Game.takeoffAirport = from;
        Game.destinationAirport = to;
        Game.missionReward = reward;
        Settings.planeIndex = plane;
        Start("Game", loaded);
    }

    // Full throttle, a second of the stick pulled, then the stick back to the centre.
    protected void TakeOff()
    {
        host.Hold("Throttle", 0, 1);
        host.Release();
        host.Wait(5);
        host.Hold("Stick", 0, -1);
        host.Wait(1);
        host.Hold("Stick", 0, 0);
        host.Release();
    }

    // After TakeOff: flies on, throttles down and sinks onto the next airport's runway, saying No to
    // an auto-landing offer, until the plane has stopped.
    protected void LandAhead()
    {
        host.Wait(8);
        host.Hold("Throttle", 0, -1);
        host.Release();
        for (int i = 0; i < 400 && !(Plane.grounded && Plane.speed == 0); i++)
        {
            if (GameObject.Find("No")) host.Tap("No");
            host.Wait(0.1f);
        }
    }
}
