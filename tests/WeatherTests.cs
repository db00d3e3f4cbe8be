/*
 * Tests for the environment option. Each test stores the environment in the optionenvironment
 * preference, then starts a flight from airport 1 to airport 2. They check the fog, skybox,
 * ambient light and enabled scene light, the nav and runway lights, the dusk flare, wind drift,
 * and storm lightning, thunder and rain.
 */
using UnityEngine;
using Xunit;

public class WeatherTests : FlightTest
{
    private static bool Active(string name) { return GameObject.Find(name); }

    [Theory]
    [InlineData("day", false, "Day", "Sun", 0f)]
    [InlineData("dusk", false, "Dusk", "DuskLight", 0.29f)]
    [InlineData("wind", false, "Day", "Sun", 0f)]
    [InlineData("night", true, "Night", "Moon", 0.2f)]
    [InlineData("fog", true, "Fog", "FogLight", 0.2f)]
    [InlineData("storm", true, "Storm", "StormLight", 0.2f)]
    public void EachEnvironmentSetsItsFogSkyAndLight(string environment, bool fog, string sky, string light, float ambient)
    {
        // The preference is set before Fly, since the flight reads it when it starts.
        PlayerPrefs.SetString("optionenvironment", environment);
        Fly(1, 2);
        Assert.Equal(fog, RenderSettings.fog);
        Assert.StartsWith(sky, RenderSettings.skybox.name);
        // Only the red channel of the ambient color is compared.
        Assert.Equal(ambient, RenderSettings.ambientLight.r);
        // Exactly one entry in Settings.lights may be enabled, and it must be the named light.
        Assert.Equal(new[] { light }, System.Array.ConvertAll(System.Array.FindAll(Settings.lights, l => l.enabled), l => l.name));
        bool lit = environment == "night" || environment == "fog" || environment == "storm";
        Assert.Equal(lit, Plane.transform.FindChild("NavLight").gameObject.activeSelf);
        // Airport 2's runway lights are on at dusk, night, fog and storm, but not in day or wind.
        Assert.Equal(lit || environment == "dusk", Active("Airport2RunwayLights"));
    }

    [Fact]
    public void AtDuskAFlareFollowsThePlane()
    {
        PlayerPrefs.SetString("optionenvironment", "dusk");
        Fly(1, 2);
        TakeOff();
        LensFlare flare = System.Array.Find(Settings.duskFlares, f => f.gameObject.activeSelf);
        // The flare should sit a fifth of the way from the plane toward its parent, within one
        // unit.
        Vector3 expected = Vector3.Lerp(Plane.transform.position, flare.transform.parent.position, 0.2f);
        Assert.True(Vector3.Distance(expected, flare.transform.position) < 1);
    }

    [Fact]
    public void AtNightAirportsLightUpAsThePlaneComesNear()
    {
        PlayerPrefs.SetString("optionenvironment", "night");
        Fly(1, 2);
        Assert.True(Active("Airport5RunwayLights"));
        Assert.False(Active("Airport6RunwayLights"));
        // Moving the plane to z 9000 and waiting one 0.02 second step lights airport 6, while
        // airport 8 stays dark.
        Plane.transform.position = new Vector3(0, 200, 9000);
        host.Wait(0.02f);
        Assert.True(Active("Airport6RunwayLights"));
        Assert.False(Active("Airport8RunwayLights"));
    }

    [Fact]
    public void WindDriftsThePlaneInTheAir()
    {
        Fly(1, 2);
        TakeOff();
        host.Wait(3);
        // The calm baseline is taken three seconds after takeoff, and the windy flight is compared
        // against it after one second.
        Vector3 calm = Plane.transform.position;
        PlayerPrefs.SetString("optionenvironment", "wind");
        Fly(1, 2);
        Assert.Equal(150, Settings.stormEffect.wind.magnitude, 2);
        Assert.Equal(0, Settings.stormEffect.wind.y);
        Vector3 start = Plane.transform.position;
        host.Wait(2);
        // Comparing the formatted vectors ignores differences below their printed precision, so
        // the plane must stay put on the ground even in wind.
        Assert.Equal(start.ToString(), Plane.transform.position.ToString());
        TakeOff();
        host.Wait(1);
        Assert.True(Vector3.Distance(calm, Plane.transform.position) > 10);
    }

    [Fact]
    public void AStormFlashesLightningAndItsRainSpeedsUpWithThePlane()
    {
        PlayerPrefs.SetString("optionenvironment", "storm");
        Fly(1, 2);
        AudioSource storm = Settings.stormAudioSource;
        Assert.Equal("Storm", storm.clip.name);
        Assert.True(storm.loop);
        Assert.True(Active("Rain"));
        ParticleEmitter rain = GameObject.Find("Rain").GetComponent<ParticleEmitter>();
        Assert.Equal(-20, rain.localVelocity.z);
        bool flashed = false;
        // Polls up to 450 steps of 0.02 seconds, about nine seconds, and stops at the first
        // lightning skybox.
        for (int i = 0; i < 450 && !flashed; i++)
        {
            host.Wait(0.02f);
            flashed = RenderSettings.skybox == Settings.lightningSkybox;
        }
        Assert.True(flashed);
        Assert.Contains(storm.played, clip => clip != null && clip.name.StartsWith("Thunder"));
        // Three tenths of a second after the flash, the stormy skybox is expected back.
        host.Wait(0.3f);
        Assert.Equal(Settings.stormySkybox, RenderSettings.skybox);
        TakeOff();
        // Rain falls at -20 before takeoff and must exceed -80 once the plane is flying.
        Assert.True(rain.localVelocity.z < -80);
    }
}
