// Each test starts from a clean engine, an unpaid store and no saved preferences, with the scenes as
// the example builds them; the engine is global state, so tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly Host host = new Host(TextWriter.Null);
    private readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    protected GameTest()
    {
        PlayerPrefs.path = prefsFile;
        Game.takeoffAirport = 8;
        Game.destinationAirport = 1;
        Game.missionReward = 100;
        Game.lastPlaneLocation = false;
        Settings.planeIndex = 35;
        Engine.Reset();
        StoreKit.Reset();
        Scenes.Register();
    }

    public void Dispose() { File.Delete(prefsFile); }

    // Loads the scene, through MainMenu, which holds the Locks, and runs its first frame.
    protected void Start(string scene = "MainMenu", Action loaded = null)
    {
        Engine.LoadScene("MainMenu");
        if (scene != "MainMenu") Engine.LoadScene(scene);
        loaded?.Invoke();
        Engine.Frame();
    }

    // The game quits and starts again, with what it saved; the store keeps what was bought.
    protected void Restart(string scene = "MainMenu")
    {
        Engine.Reset();
        Scenes.Register();
        Start(scene);
    }

    protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
    protected static bool Shown(string name) { return GameObject.Find(name) && Find<GUITexture>(name).enabled; }
    protected static Locks Locks { get { return Find<Locks>("Locks"); } }
}
