// The flight scene, "Game": Settings with every object it reads and sends messages to, the plane
// prefabs and sky and sound assets it loads, eight airports in a line along z and the sea below them.
using UnityEngine;

public static partial class Scenes
{
    // Airport n's runway starts at z = (n - 1) * AirportSpacing; runways are 2000 long, their top at y 10.
    public const float AirportSpacing = 5000, RunwayTop = 10;

    private static Collider Box(string name, Vector3 center, Vector3 size, Transform parent, string tag = null, bool trigger = true)
    {
        GameObject go = Object(name, parent);
        go.transform.position = center;
        if (tag != null) go.tag = tag;
        Collider box = go.AddComponent<Collider>();
        box.center = center;
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    private static GameObject Point(string name, Vector3 position, Transform parent)
    {
        GameObject go = Object(name, parent);
        go.transform.position = position;
        return go;
    }

    private static GameObject Airport(int n)
    {
        float z = (n - 1) * AirportSpacing;
        string name = "Airport" + n;
        Transform airport = Point(name, new Vector3(0, 0, z), null).transform;
        Box(name + "Runway", new Vector3(0, RunwayTop / 2, z + 1000), new Vector3(60, RunwayTop, 2000), airport, "runway", false);
        Box(name + "Area", new Vector3(0, 50, z + 1000), new Vector3(400, 100, 2400), airport, "airport");
        Box(name + "GearZone", new Vector3(0, 100, z + 1000), new Vector3(800, 200, 4000), airport, "gearcontroller");
        Box(name + "AutoLandZone", new Vector3(0, 150, z + 500), new Vector3(600, 300, 3000), airport, "helps");
        // On the runway, where a grounded plane rests: groundHitDist (0.23) less 0.1 above its top.
        Point(name + "StartingPoint", new Vector3(0, RunwayTop + 0.13f, z + 100), airport);
        Point(name + "FinishPoint", new Vector3(0, RunwayTop + 0.13f, z + 1500), airport);
        Point(name + "SafeLandingZone", new Vector3(0, RunwayTop, z + 1000), airport);
        Object(name + "RunwayLights", Object(name + "Lighting", airport).transform, false);
        return airport.gameObject;
    }

    // A blank plane prefab: the flight model's defaults, its engine kind by index, and a size.
    private static GameObject PlanePrefab(int index)
    {
        GameObject plane = Object("Plane" + index, null, false);
        PlaneMovement movement = plane.AddComponent<PlaneMovement>();
        movement.smallProp = index % 4 == 0;
        movement.largeProp = index % 4 == 1;
        movement.smallJet = index % 4 == 2;
        movement.largeJet = index % 4 == 3;
        plane.AddComponent<AudioSource>();
        plane.AddComponent<Rigidbody>();
        MeshRenderer body = Object("Body", plane.transform).AddComponent<MeshRenderer>();
        body.bounds = new Bounds(Vector3.zero, movement.largeJet ? new Vector3(24, 8, 30) : new Vector3(12, 4, 14));
        Object(plane.name + "Gear", plane.transform);
        Object("NavLight", plane.transform, false);
        return plane;
    }

    private static GameObject Explosion(string name)
    {
        GameObject explosion = Object(name, null, false);
        explosion.AddComponent<ParticleSystem>();
        return explosion;
    }

    private static Distance DistanceLabel(string name, Settings settings)
    {
        Distance distance = Label(name).gameObject.AddComponent<Distance>();
        distance.settings = settings;
        return distance;
    }

    private static GameObject Compass(string name, Settings settings, bool outlined)
    {
        GameObject compass = Object(name);
        compass.AddComponent<UITexture>();
        MissionScript script = compass.AddComponent<MissionScript>();
        script.settings = settings;
        script.outlinedIndicator = outlined;
        return compass;
    }

    private static void Game()
    {
        Settings settings = Object("Settings").AddComponent<Settings>();
        settings.targetArray = new string[41];
        settings.targetRendererArray = new string[41];
        settings.shadowSize = new float[41];
        settings.followDistanceFactorArray = new float[41];
        settings.followHeightFactorArray = new float[41];
        for (int i = 0; i <= 40; i++)
        {
            settings.targetArray[i] = "Plane" + i;
            settings.targetRendererArray[i] = "Body";
            settings.shadowSize[i] = -1;
            settings.followDistanceFactorArray[i] = 2.8f;
            settings.followHeightFactorArray[i] = 0.42f;
            Engine.RegisterResource(settings.targetArray[i], PlanePrefab(i));
        }
        settings.daySkybox = new[] { "Day1", "Day2" };
        settings.duskSkybox = new[] { "Dusk1", "Dusk2" };
        settings.nightSkybox = new[] { "Night1", "Night2" };
        settings.fogSkyboxName = "Fog";
        settings.stormySkyboxName = "Storm";
        settings.lightningSkyboxName = "Lightning";
        foreach (string sky in new[] { "Day1", "Day2", "Dusk1", "Dusk2", "Night1", "Night2", "Fog", "Storm", "Lightning" })
            Engine.RegisterResource(sky, new Material { name = sky });
        settings.closeThunderAudioClipNames = new[] { "ThunderClose1", "ThunderClose2" };
        settings.distantThunderAudioClipNames = new[] { "ThunderDistant1", "ThunderDistant2" };
        settings.distantThunderVolumeMultiplier = new[] { 0.5f, 0.3f };
        foreach (string clip in new[] { "ThunderClose1", "ThunderClose2", "ThunderDistant1", "ThunderDistant2" })
            Engine.RegisterResource(clip, new AudioClip { name = clip });
        settings.landingAudioClip = new AudioClip { name = "Landing" };
        settings.explosionAudioClip = new AudioClip { name = "Explosion" };
        settings.stormAudioClip = new AudioClip { name = "Storm" };
        settings.stormAudioSource = Object("StormSound").AddComponent<AudioSource>();

        settings.airports = new GameObject[8];
        for (int n = 1; n <= 8; n++) settings.airports[n - 1] = Airport(n);
        Box("Sea", new Vector3(0, -45, 3.5f * AirportSpacing), new Vector3(20000, 100, 60000), null);
        settings.normalWater = Object("Water");
        settings.increasedVerticesWater = Object("DetailedWater", null, false);

        GameObject follow = settings.planeFollow = Object("FollowCamera");
        follow.AddComponent<Camera>();
        follow.AddComponent<AudioListener>();
        follow.AddComponent<PlaneFollow>().settings = settings;
        GameObject wing = settings.wingCamera = Object("InsideCamera");
        wing.AddComponent<Camera>();
        wing.AddComponent<AudioListener>();
        InsideCameraScript inside = wing.AddComponent<InsideCameraScript>();
        inside.settings = settings;
        inside.followCamera = follow.camera;
        // Index 1 is the outside camera, which Game.AutoLand and a crash turn to.
        settings.cameras = new[] { wing.camera, follow.camera };

        GameObject rain = Object("Rain", follow.transform, false);
        rain.AddComponent<ParticleEmitter>();
        rain.AddComponent<ParticleSystem>();
        rain.AddComponent<ParticleAnimator>().colorAnimation = new[] { new Color(1, 1, 1, 0.1f), new Color(1, 1, 1, 0.3f), new Color(1, 1, 1, 0.3f), new Color(1, 1, 1, 0.2f), new Color(1, 1, 1, 0) };
        rain.AddComponent<RainEffect>();
        settings.stormEffect = Object("StormEffect").AddComponent<StormEffect>();
        settings.stormEffect.settings = settings;
        settings.stormEffect.rain = rain;
        settings.lights = new Light[5];
        string[] lights = { "Sun", "DuskLight", "StormLight", "FogLight", "Moon" };
        for (int i = 0; i < 5; i++) settings.lights[i] = Object(lights[i]).AddComponent<Light>();
        settings.duskFlares = new LensFlare[2];
        for (int i = 0; i < 2; i++)
        {
            Transform sun = Point("DuskSun" + (i + 1), new Vector3(20000 * (1 - 2 * i), 3000, 20000), null).transform;
            settings.duskFlares[i] = Object("Flare" + (i + 1), sun, false).AddComponent<LensFlare>();
            settings.duskFlares[i].gameObject.AddComponent<FlareScript>().settings = settings;
        }
        settings.smallExplosion = Explosion("SmallExplosion");
        settings.smallSecondExplosion = Explosion("SmallSecondExplosion");
        settings.bigExplosion = Explosion("BigExplosion");
        settings.bigSecondExplosion = Explosion("BigSecondExplosion");
        settings.zepExplosion = Explosion("ZepExplosion");
        settings.androidShadow = Object("Shadow", null, false);
        settings.androidShadow.AddComponent<FS_ShadowSimple>();
        settings.directionScript = Object("DirectionDial");
        settings.altitudeFastScript = Object("AltitudeFastDial");
        settings.altitudeSlowScript = Object("AltitudeSlowDial");
        settings.speedScript = Object("SpeedDial");

        // The joysticks sit where their positions put them; HudScript turns that into pixels.
        GUITexture throttle = Texture("Throttle", new Rect(0, 0, 150, 300));
        throttle.transform.position = new Vector3(0.03f, 0.05f, 0);
        throttle.gameObject.AddComponent<HudScript>();
        settings.joystick1 = throttle.gameObject.AddComponent<Joystick>();
        // The throttle lever starts at the bottom: no throttle.
        settings.joystick1.position = new Vector2(0, -1);
        GUITexture stick = Texture("Stick", new Rect(0, 0, 250, 250));
        stick.transform.position = new Vector3(0.78f, 0.05f, 0);
        stick.gameObject.AddComponent<HudScript>();
        settings.joystick2 = stick.gameObject.AddComponent<Joystick>();
        Label("FrameRate").gameObject.AddComponent<FPSScript>();

        Game game = settings.game = Object("Game").AddComponent<Game>();
        game.settings = settings;
        game.dials = Object("Dials");
        game.missionSuccess = Texture("MissionSuccess", new Rect(340, 160, 600, 400), null, false).gameObject;
        game.rewardLabel = Label("Reward", game.missionSuccess.transform);
        game.alertOkButton = Texture("SuccessOk", new Rect(490, 200, 300, 80), game.missionSuccess.transform);

        Pause pause = Object("Pause").AddComponent<Pause>();
        settings.pause = pause.gameObject;
        pause.settings = settings;
        pause.buttonPause = Texture("PauseButton");
        pause.buttonBackToGame = Texture("BackToGame");
        pause.buttonMainMenu = Texture("MainMenuButton");
        pause.buttonExitGame = Texture("ExitGame");
        // Pause places its menu buttons around the screen's centre.
        foreach (GUITexture button in new[] { pause.buttonBackToGame, pause.buttonMainMenu, pause.buttonExitGame })
            button.transform.position = new Vector3(0.5f, 0.5f, 0);

        Helps helps = settings.helps = Object("Helps").AddComponent<Helps>();
        helps.settings = settings;
        helps.game = game;
        helps.pause = pause;
        helps.tipAccelerator = Texture("TipAccelerator");
        helps.tipJoystick = Texture("TipJoystick");
        helps.tipDirection = Texture("TipDirection");
        helps.stopTips = new GameObject[9];
        for (int i = 0; i <= 8; i++) helps.stopTips[i] = Texture("StopTip" + i, new Rect(490, 600, 300, 80)).gameObject;
        helps.alert = Texture("AutoLandAlert", new Rect(290, 180, 700, 300), null, false).gameObject.AddComponent<Alert>();
        helps.alert.message = Text("AutoLandMessage", "Land automatically? The reward is halved.", helps.alert.transform);
        helps.buttonYes = Texture("Yes", new Rect(300, 200, 150, 80), null, false);
        helps.buttonNo = Texture("No", new Rect(830, 200, 150, 80), null, false);

        settings.distanceGradient = DistanceLabel("DistanceGradient", settings);
        settings.distanceWhite = DistanceLabel("DistanceWhite", settings);
        settings.missionScript = Compass("Compass", settings, false);
        settings.missionScript2 = Compass("CompassOutlined", settings, true);
    }
}
