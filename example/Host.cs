// The host's commands: taps, held touches, tilt, waiting, the game losing focus, and what the screen
// shows. The tests drive the game through the same calls.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class Host
{
    private readonly TextWriter output;
    private Touch held;
    private string heldName;
    private int nextFinger = 1;

    public Host(TextWriter output) { this.output = output; }

    // Runs one command line; false when the game has quit.
    public bool Execute(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string rest = line.Trim().Substring(words[0].Length).Trim();
        try
        {
            switch (words[0])
            {
                case "tap": Tap(rest); break;
                case "hold": Hold(string.Join(" ", words.Skip(1).Take(words.Length - 3)), Number(words[^2]), Number(words[^1])); break;
                case "release": Release(); break;
                case "tilt": Engine.SetAcceleration(new Vector3(Number(words[1]), Number(words[2]), Number(words[3]))); break;
                case "wait": Wait(Number(rest)); break;
                case "show": Show(); break;
                case "prefs":
                    foreach (var pair in Engine.Preferences.OrderBy(p => p.Key)) output.WriteLine(pair.Key + " = " + pair.Value);
                    break;
                case "background": Engine.ApplicationPause(true); break;
                case "foreground": Engine.ApplicationPause(false); break;
                case "quit": return false;
                default: output.WriteLine("error: unknown command " + words[0]); break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            output.WriteLine("error: " + e.Message);
        }
        if (Engine.QuitRequested) output.WriteLine("the game quit");
        return !Engine.QuitRequested;
    }

    private static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    // The named active GUITexture that is enabled.
    private static GUITexture Find(string name)
    {
        GUITexture texture = Engine.ActiveObjects.Where(go => go.name == name).Select(go => go.guiTexture).FirstOrDefault(t => t && t.enabled);
        if (!texture) throw new ArgumentException("no button " + name + " on the screen");
        return texture;
    }

    private static Vector2 Point(GUITexture texture, float x, float y)
    {
        // The far edges stay just inside the texture.
        Rect r = texture.GetScreenRect();
        return new Vector2(Mathf.Min(r.x + r.width * (1 + x) / 2, r.xMax - 0.001f), Mathf.Min(r.y + r.height * (1 + y) / 2, r.yMax - 0.001f));
    }

    // One frame with these touches, beside a touch held by hold; a scene that this frame loads gets
    // its first frame too, so that its scripts have started.
    private void Frame(params Touch[] touches)
    {
        string scene = Application.loadedLevelName;
        Engine.SetTouches(heldName == null ? touches : touches.Prepend(held).ToArray());
        Engine.Frame();
        if (heldName != null) held.phase = TouchPhase.Stationary;
        Engine.SetTouches();
        if (Application.loadedLevelName != scene) Engine.Frame();
    }

    // A touch that begins and ends on the centre of the named texture, over two frames.
    public void Tap(string name)
    {
        Touch touch = new Touch { fingerId = nextFinger++, position = Point(Find(name), 0, 0), phase = TouchPhase.Began };
        Frame(touch);
        touch.phase = TouchPhase.Ended;
        Frame(touch);
    }

    // A touch held at x, y (-1..1 of the texture) until release.
    public void Hold(string name, float x, float y)
    {
        Vector2 point = Point(Find(name), x, y);
        if (heldName != null && heldName != name) Release();
        if (heldName == null) held = new Touch { fingerId = nextFinger++, phase = TouchPhase.Began };
        else held.phase = TouchPhase.Moved;
        held.position = point;
        heldName = name;
        Frame();
    }

    public void Release()
    {
        if (heldName == null) return;
        held.phase = TouchPhase.Ended;
        Touch last = held;
        heldName = null;
        Frame(last);
    }

    public void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Frame();
    }

    // The screen: the scene, each active enabled texture with its rectangle, each active text and
    // label, the plane and other moving objects, the camera in use, the lights, the compass, the sky.
    public void Show()
    {
        output.WriteLine("scene " + Application.loadedLevelName);
        foreach (GameObject go in Engine.ActiveObjects)
        {
            foreach (Component c in go.GetComponents(typeof(Component)))
            {
                if (c is GUITexture t && t.enabled) output.WriteLine("  texture " + go.name + " " + t.GetScreenRect());
                if (c is GUIText text && text.enabled) output.WriteLine("  text " + go.name + ": " + text.text.Replace("\n", " / "));
                if (c is UILabel label) output.WriteLine("  label " + go.name + ": " + label.text);
                if (c is Rigidbody || c is ParticleSystem || c is LensFlare)
                    output.WriteLine("  object " + go.name + " at " + go.transform.position + " rotation " + go.transform.eulerAngles);
                if (c is Camera cam && cam.enabled) output.WriteLine("  camera " + go.name + " at " + go.transform.position);
                if (c is Light light && light.enabled) output.WriteLine("  light " + go.name);
                if (c is UITexture ui && ui.enabled) output.WriteLine("  uitexture " + go.name + " rotation " + go.transform.localEulerAngles);
            }
        }
        if (RenderSettings.skybox)
            output.WriteLine("  sky " + RenderSettings.skybox.name + ", fog " + (RenderSettings.fog ? "on" : "off") + ", ambient light " + RenderSettings.ambientLight.r);
    }
}
