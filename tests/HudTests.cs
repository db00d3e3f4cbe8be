/*
 * Checks heads-up display and small helper scripts, some inside a flight and others on bare
 * objects made after MainMenu loads, each given a short wait so its update runs before the
 * assertion.
 */
using UnityEngine;
using Xunit;

public class HudTests : FlightTest
{
    [Fact]
    public void OnATabletThePlainCompassTurnsTowardTheDestination()
    {
        Fly(1, 2);
        Assert.True(Find<UITexture>("Compass").enabled);
        Assert.False(Find<UITexture>("CompassOutlined").enabled);
        Transform compass = GameObject.Find("Compass").transform;
        Assert.Equal(180, compass.localEulerAngles.z, 1);
        // Moving the plane to x 1000 and running one 0.02-second step turns the compass from 180
        // to about 189.6 degrees, checked to one decimal.
        Plane.transform.position = new Vector3(1000, 10, 100);
        host.Wait(0.02f);
        Assert.Equal(189.6f, compass.localEulerAngles.z, 1);
    }

    [Fact]
    public void TheFrameRateLabelShowsTheQualityAndFramesASecond()
    {
        Fly(1, 2);
        host.Wait(0.6f);
        Assert.Equal("Highest:50", Find<UILabel>("FrameRate").text);
    }

    [Fact]
    public void HudScriptTurnsItsPositionIntoPixels()
    {
        Fly(1, 2);
        Transform throttle = GameObject.Find("Throttle").transform;
        // After the first frame the transform reads zero while the placement shows up in the pixel
        // inset.
        Assert.Equal(Vector3.zero.ToString(), throttle.position.ToString());
        Assert.Equal("(x 38, y 36, 150x300)", Find<GUITexture>("Throttle").pixelInset.ToString());
    }

    [Fact]
    public void AButtonIsHighlightedWhileTouched()
    {
        Start();
        GUITexture options = Find<GUITexture>("Options");
        HighlightButton highlight = options.GetComponent<HighlightButton>();
        Color normal = options.color;
        host.Hold("Options", 0, 0);
        Assert.Equal(highlight.selectedColor, options.color);
        // The button is still held, yet with menu input switched off one frame is enough for the
        // highlight to drop back to the normal colour.
        Find<Menu>("Menu").SetAcceptInput(false);
        host.Wait(0.02f);
        Assert.Equal(normal, options.color);
    }

    [Fact]
    public void RotatePropsHoldsThePitchAt120()
    {
        Start();
        GameObject prop = new GameObject("Prop");
        prop.AddComponent<RotateProps>();
        prop.transform.eulerAngles = new Vector3(10, 30, 0);
        host.Wait(0.04f);
        Assert.Equal(60, prop.transform.eulerAngles.x, 2);
    }

    [Fact]
    public void GenerateRainbowLaysOutItsCurve()
    {
        Start();
        GameObject bow = new GameObject("Rainbow");
        LineRenderer line = bow.AddComponent<LineRenderer>();
        GenerateRainbow rainbow = bow.AddComponent<GenerateRainbow>();
        rainbow.segments = 10;
        rainbow.ySpacing = 30;
        rainbow.zSpacing = 2;
        rainbow.New();
        // With 10 segments the line gets 10 points; point 5 moves from (0, 25, 10) to (0, 150, 50)
        // once curveTypeA is set and New runs again.
        Assert.Equal(10, line.positions.Length);
        Assert.Equal(new Vector3(0, 25, 10).ToString(), line.positions[5].ToString());
        rainbow.curveTypeA = true;
        rainbow.New();
        Assert.Equal(new Vector3(0, 150, 50).ToString(), line.positions[5].ToString());
    }

    [Fact]
    public void CameraMoveFollowsTheAxes()
    {
        Start();
        GameObject camera = new GameObject("Camera");
        camera.AddComponent<CameraMove>();
        camera.transform.eulerAngles = new Vector3(0, 90, 0);
        Engine.SetAxis("Horizontal", 1);
        Engine.SetAxis("Vertical", 2);
        host.Wait(0.02f);
        // Horizontal 1 and Vertical 2 make a local move of (1, 0, 2); the 90-degree yaw turns it
        // into world (2, 0, -1), so the axes move the camera along its own facing.
        Assert.Equal(new Vector3(2, 0, -1).ToString(), camera.transform.position.ToString());
    }
}
