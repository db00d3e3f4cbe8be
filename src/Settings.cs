[System.Serializable]
public partial class Settings : UnityEngine.MonoBehaviour {

/// <summary>
/// Both modifiers multiply the per-plane follow factors in ChangePlane, so 1.0 leaves the values
/// from followDistanceFactorArray and followHeightFactorArray unchanged.
/// </summary>
public float androidDistanceMod = 1.0f;
public float androidHeightMod = 1.0f;
public UnityEngine.GameObject androidShadow;
/// <summary>
/// Indexed by plane index. An entry of -1 means "not yet computed": ChangePlane then derives the
/// size from the plane's renderer bounds and writes it back, so later loads of the same plane reuse
/// it.
/// </summary>
public float[] shadowSize;

public Game game;
public bool debug;
public UnityEngine.GameObject debugObject;
public UnityEngine.GameObject normalWater;
public UnityEngine.GameObject increasedVerticesWater;
public UnityEngine.GameObject[] airports;
/// <summary>
/// Slot n-1 belongs to airport number n. TurnOnAirportLights sets a slot and Update skips set
/// slots, so each airport's lights are switched on at most once. ChangePlane only ever asks for
/// airports 1 to 8.
/// </summary>
public bool[] airportLightsOn = new bool[8];
/// <summary>
/// Set by ChangePlane for the night, dusk, storm and fog environments. It gates the proximity check
/// in Update that lights up nearby airports.
/// </summary>
private bool lightsOn = false;

public StormEffect stormEffect;
public UnityEngine.AudioSource stormAudioSource;
public UnityEngine.AudioClip landingAudioClip;
public UnityEngine.AudioClip explosionAudioClip;
public UnityEngine.AudioClip stormAudioClip;
public UnityEngine.AudioClip[] closeThunderAudioClips;
public UnityEngine.AudioClip[] distantThunderAudioClips;
/// <summary>
/// Resource names loaded only in the storm branch of Start. The clip arrays are then rebuilt with
/// the same lengths as these name arrays.
/// </summary>
public string[] closeThunderAudioClipNames;
public string[] distantThunderAudioClipNames;
public float[] distantThunderVolumeMultiplier;

public Joystick joystick1;
public Joystick joystick2;

public bool soundOn = true;
public UnityEngine.Light[] lights;
public UnityEngine.LensFlare[] duskFlares;

/// <summary>
/// Indexed by the plane number given to ChangePlane. The chosen entries, after scaling by the
/// android modifiers, become followDistanceFactor and followHeightFactor.
/// </summary>
public float[] followDistanceFactorArray;
public float[] followHeightFactorArray;
public float followDistanceFactor;
public float followHeightFactor;
public UnityEngine.Transform target;
public UnityEngine.MeshRenderer targetRenderer;
/// <summary>
/// Parallel arrays indexed by plane index. One holds the Resources path of each plane prefab, the
/// other the name of the prefab's direct child that carries its MeshRenderer.
/// </summary>
public string[] targetArray;
public string[] targetRendererArray;
public UnityEngine.Material currentSkybox;
public bool crashed;
/// <summary>
/// Stays -1 until the first ChangePlane call stores the loaded plane's index.
/// </summary>
public int index = -1;
public bool adjustFogDistance;
public bool useSkyboxCamera;

public UnityEngine.GameObject planeFollow;
public UnityEngine.GameObject wingCamera;
public UnityEngine.GameObject directionScript;
public UnityEngine.GameObject altitudeFastScript;
public UnityEngine.GameObject altitudeSlowScript;
public UnityEngine.GameObject speedScript;
public UnityEngine.GameObject debugSpeedScript;
public UnityEngine.GameObject missionScript;
public UnityEngine.GameObject missionScript2;
public UnityEngine.GameObject pause;
public Distance distanceGradient;
public Distance distanceWhite;
public Distance distance;
public Helps helps;
public UnityEngine.GameObject smallExplosion;
public UnityEngine.GameObject smallSecondExplosion;

public UnityEngine.GameObject bigExplosion;
public UnityEngine.GameObject bigSecondExplosion;
public UnityEngine.GameObject zepExplosion;
public UnityEngine.GameObject debugStartingLocation;
public float debugStartingSpeed = 5000f;

/// <summary>
/// Taken from realtimeSinceStartup, so the crash delay keeps counting even if Time.timeScale is
/// changed.
/// </summary>
private float crashTimerStartTime;
public float secondsToWaitAfterCrash = 6f;
public UnityEngine.Camera[] cameras;
public UnityEngine.Camera[] skyboxCameras;
public int cameraIndex;
public bool inputOK = true;
[System.NonSerialized]
public static int planeIndex = 35;

public bool joystickReversed;
public bool accelerometer;
public bool accelerometerLowSensitivity;

/// <summary>
/// Start clears all three flags and then sets exactly one, so the inspector default is replaced on
/// every run.
/// </summary>
public bool easyDifficulty = true;
public bool normalDifficulty;
public bool hardDifficulty;

/// <summary>
/// Skybox resource names for each environment. Entries are picked with Random.Range(0,
/// numSkyboxes), which excludes the upper bound, so each array needs at least numSkyboxes entries.
/// With 2 the pick is index 0 or 1.
/// </summary>
public string[] daySkybox;
public string[] duskSkybox;
public UnityEngine.Material stormySkybox;
public string stormySkyboxName;
public string lightningSkyboxName;
public UnityEngine.Material lightningSkybox;
public string[] nightSkybox;
public string fogSkyboxName;
/// <summary>
/// The material clone made from a skybox resource. It is destroyed when SwitchSkybox() replaces it
/// and in OnDestroy.
/// </summary>
private UnityEngine.Material skybox;
public bool helpsOn = true;
public PlaneMovement planeMovement;
public UnityEngine.GameObject[] landscapes;
public int numSkyboxes = 2;

public virtual void Awake () {
	UnityEngine.Screen.autorotateToLandscapeLeft = false;
	UnityEngine.Screen.autorotateToLandscapeRight = false;
	// On these store, quality and device-model combinations, SwitchSkybox assigns the material to
	// each skybox camera's Skybox component instead of RenderSettings.skybox.
	if ( Locks.store == Store.Amazon && Locks.quality == Quality.High ) { useSkyboxCamera = true; }
	if ( Locks.device == Device.iPhone && !string.IsNullOrEmpty(UnityEngine.SystemInfo.deviceModel) && UnityEngine.SystemInfo.deviceModel.StartsWith("iPhone6") ) { useSkyboxCamera = true; }
	if ( Locks.device == Device.iPad && !string.IsNullOrEmpty(UnityEngine.SystemInfo.deviceModel) && UnityEngine.SystemInfo.deviceModel.StartsWith("iPad4") ) { useSkyboxCamera = true; }
	if ( (Locks.device == Device.AndroidTablet || Locks.device == Device.AndroidPhone ) && !string.IsNullOrEmpty(UnityEngine.SystemInfo.graphicsDeviceName) && UnityEngine.SystemInfo.graphicsDeviceName.Contains("GC1000") ) { useSkyboxCamera = true; }
	// Both distance displays are deactivated first, so only the one chosen for the device class is
	// active afterwards.
	distanceGradient.gameObject.SetActive(false);
	distanceWhite.gameObject.SetActive(false);
	if (Locks.device == Device.iPad || Locks.device == Device.AndroidTablet) { distance = distanceGradient; } else { distance = distanceWhite; }
	distance.gameObject.SetActive(true);
}

public virtual void Start(){
	UnityEngine.Screen.sleepTimeout = -1; //NoSleep;
	
	// The play count only advances while rateAlertShown is 0, and it is saved to PlayerPrefs right
	// away.
	if(Locks.rateAlertShown == 0){
		Locks.numberOfPlays++;
		UnityEngine.PlayerPrefs.SetInt("plays",Locks.numberOfPlays);
		UnityEngine.PlayerPrefs.Save();
	}
	
	if (debug) { debugObject.SetActive(true); }
	inputOK = true;
	// Runs before the options below are read. ChangePlane reads optionenvironment from PlayerPrefs
	// itself rather than relying on the fields set later here.
	ChangePlane(planeIndex);
	cameraIndex = 0;
	crashed = false;
	
	string helpsString = UnityEngine.PlayerPrefs.GetString("optionhelps");
	// GetString returns an empty string for a missing key, so anything other than "off" leaves
	// helps on.
	if (helpsString == "off") { helpsOn = false; } else { helpsOn = true; }
		
	string joystickString = UnityEngine.PlayerPrefs.GetString("optionjoystick");
	if (joystickString == "reversed") { joystickReversed = true; } else { joystickReversed = false; }
	// For values other than the two accelerometer keys, accelerometer and
	// accelerometerLowSensitivity keep whatever value they already had.
	if (joystickString == "accelerometerhigh") { accelerometer = true; accelerometerLowSensitivity = false; }
	else if (joystickString == "accelerometerlow") { accelerometer = true; accelerometerLowSensitivity = true; }
	
	easyDifficulty = false;
	normalDifficulty = false;
	hardDifficulty = false;
	string difficultyString = UnityEngine.PlayerPrefs.GetString("optiondifficulty");
	if (difficultyString == "normal") normalDifficulty = true;
    else if (difficultyString == "easy") easyDifficulty = true;
    else if (difficultyString == "hard") hardDifficulty = true;
    else normalDifficulty = true; //if all false, default to normal
	
	// Every light is disabled, then each environment branch enables one by index: 0 for day and
	// wind, 1 for dusk, 2 for storm, 3 for fog, 4 for night. The array therefore needs at least
	// five entries.
	foreach (UnityEngine.Light light in lights) light.enabled = false;
	string selectedSkybox=null;
	stormEffect.stormy = false;
	adjustFogDistance = false;
	soundOn = true;
	string soundString = UnityEngine.PlayerPrefs.GetString("optionsound");
	if (soundString == "off") soundOn = false;
	// The dusk, wind and day branches set the ambient light themselves or mark it as set. Night,
	// fog and storm leave this false, so the grey 0.2 ambient below applies to them.
	bool environmentSet = false;
	string environmentString = UnityEngine.PlayerPrefs.GetString("optionenvironment");
	if (environmentString == "dusk"){
        UnityEngine.Color ambient = UnityEngine.RenderSettings.ambientLight;
        ambient.r = 0.29f;
        ambient.g = 0.29f;
        ambient.b = 0.29f;
        UnityEngine.RenderSettings.ambientLight = ambient;
		environmentSet = true;
		UnityEngine.RenderSettings.fog = false;
		// One random index s picks both the skybox and the matching lens flare, so the flare stays
		// consistent with the sky.
		int s = UnityEngine.Random.Range(0, numSkyboxes);
		selectedSkybox = duskSkybox[s];
		duskFlares[s].gameObject.SetActive(true);
		duskFlares[s].gameObject.SendMessage("SwitchPlane");
		lights[1].enabled = true;
	}
	else if (environmentString == "storm"){
		stormEffect.stormy = true;
		UnityEngine.RenderSettings.fog = true;
		// Storm applies its skybox directly instead of through selectedSkybox. That leaves
		// selectedSkybox null, so the generic skybox step at the end is skipped.
		closeThunderAudioClips = new UnityEngine.AudioClip[closeThunderAudioClipNames.Length];
		for (int i=0; i<closeThunderAudioClipNames.Length; i++) { closeThunderAudioClips[i] = (UnityEngine.AudioClip)UnityEngine.Resources.Load(closeThunderAudioClipNames[i]); }
		distantThunderAudioClips = new UnityEngine.AudioClip[distantThunderAudioClipNames.Length];
		for (int i=0; i<distantThunderAudioClipNames.Length; i++) { distantThunderAudioClips[i] = (UnityEngine.AudioClip)UnityEngine.Resources.Load(distantThunderAudioClipNames[i]); }
		stormySkybox = (UnityEngine.Material)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(stormySkyboxName));
		SwitchSkybox(stormySkybox);
		// The lightning skybox is only cloned here, not applied. OnDestroy releases it.
		lightningSkybox = (UnityEngine.Material)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(lightningSkyboxName));
		UnityEngine.Color fogColor = UnityEngine.RenderSettings.fogColor;
		fogColor.a = 1.0f;
        fogColor.r = 0.13f;
        fogColor.g = 0.16f;
        fogColor.b = 0.20f;
        UnityEngine.RenderSettings.fogColor = fogColor;
		// Linear fog from 0 to 18000 units. Because adjustFogDistance is set, Update later pushes
		// the end distance out as the plane climbs.
		UnityEngine.RenderSettings.fogStartDistance = 0.0f;
		UnityEngine.RenderSettings.fogEndDistance = 18000.0f;
		UnityEngine.RenderSettings.fogMode = UnityEngine.FogMode.Linear;
		lights[2].enabled = true;
		adjustFogDistance = true;
	}
	else if ( environmentString == "night" ) {
		// Night and fog swap the normal water for the higher-vertex water object.
		increasedVerticesWater.SetActive(true); normalWater.SetActive(false);
		UnityEngine.RenderSettings.fog = true;
		selectedSkybox = nightSkybox[UnityEngine.Random.Range(0,numSkyboxes)];
		UnityEngine.Color fogColor = UnityEngine.RenderSettings.fogColor;
		fogColor.a = 1.0f;
        fogColor.r = 0.02f;
        fogColor.g = 0.02f;
        fogColor.b = 0.02f;
        UnityEngine.RenderSettings.fogColor = fogColor;
        UnityEngine.RenderSettings.fogDensity = 0.0002f;
		UnityEngine.RenderSettings.fogMode = UnityEngine.FogMode.Exponential;
		lights[4].enabled = true;
	}
	else if (environmentString == "fog") {
		increasedVerticesWater.SetActive(true); normalWater.SetActive(false);
		stormEffect.foggy = true;
		UnityEngine.RenderSettings.fog = true;
		selectedSkybox = fogSkyboxName;
		UnityEngine.Color fogColor = UnityEngine.RenderSettings.fogColor;
		fogColor.a = 1.0f;
        fogColor.r = 0.247f;
        fogColor.g = 0.298f;
        fogColor.b = 0.341f;
        UnityEngine.RenderSettings.fogColor = fogColor;
		UnityEngine.RenderSettings.fogDensity = 0.002f;
		UnityEngine.RenderSettings.fogMode = UnityEngine.FogMode.Exponential;
		lights[3].enabled = true;
	}
	else if (environmentString == "wind") {
		environmentSet = true;
		stormEffect.windy = true;
		UnityEngine.RenderSettings.fog = false;
		selectedSkybox = daySkybox[UnityEngine.Random.Range(0,numSkyboxes)];
		lights[0].enabled = true;
	}
	else { //DEFAULT TO DAY
		UnityEngine.RenderSettings.fog = false;
		environmentSet = true;
		selectedSkybox = daySkybox[UnityEngine.Random.Range(0,numSkyboxes)];
		lights[0].enabled = true;
	}
	if (!environmentSet) {
        UnityEngine.Color ambient = UnityEngine.RenderSettings.ambientLight;
        ambient.r = 0.2f;
        ambient.g = 0.2f;
        ambient.b = 0.2f;
        UnityEngine.RenderSettings.ambientLight = ambient;
	}
	// Instantiate clones the material, so changes to the active skybox never touch the loaded
	// asset. The clone is kept in skybox for later destruction.
	if (!string.IsNullOrEmpty(selectedSkybox)) {
		skybox = (UnityEngine.Material)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(selectedSkybox));
		SwitchSkybox(skybox);
	}
	foreach (UnityEngine.Camera cam in cameras) {
		// AudioListener.pause is a global setting, so turning sound off silences all listeners at
		// once.
		UnityEngine.AudioListener.pause = !soundOn;
	}
	if (soundOn) {
		UnityEngine.AudioSource audio = (UnityEngine.AudioSource)target.gameObject.GetComponent(typeof(UnityEngine.AudioSource));
		// With pan and panLevel at 0, the plane's own sound plays without stereo or 3D
		// positioning.
		if (audio) { audio.pan = 0; audio.panLevel = 0; }
	}
	// Called last, after the stormy, foggy and windy flags have been set for the chosen
	// environment.
	stormEffect.Setup();
}

public virtual void OnDestroy() {
	// Releases the plane instance created by ChangePlane and every material clone this component
	// made.
	if (target && target.gameObject) UnityEngine.Object.Destroy(target.gameObject);
	if(lightningSkybox !=null) UnityEngine.Object.Destroy(lightningSkybox);
	if(stormySkybox !=null) UnityEngine.Object.Destroy(stormySkybox);
	if(skybox !=null) UnityEngine.Object.Destroy(skybox);
}		

public virtual void Update(){
	if (crashed) {
		// Once the crash delay has passed, the main menu load is requested on each frame until the
		// level changes.
		if (UnityEngine.Time.realtimeSinceStartup - crashTimerStartTime > secondsToWaitAfterCrash) UnityEngine.Application.LoadLevel("MainMenu");
	}
	// The end distance grows by three units per unit of altitude. For example, at y = 1000 the fog
	// ends at 18000 + 3000 = 21000.
	if (adjustFogDistance && planeMovement) UnityEngine.RenderSettings.fogEndDistance = 18000 + (target.position.y*3);
	
	if (target && lightsOn) {
		for (int i=0; i<airports.Length; i++) {
            if (airportLightsOn[i]) continue;
			//turn on only the airport we are near
			float a = UnityEngine.Vector3.SqrMagnitude(target.position - airports[i].transform.position);
			a /= 100000;
			if (a < 4000) { TurnOnAirportLights(i+1); continue;}
		}
	}
}

/// <summary>
/// Both getters return the factors computed by the last ChangePlane call.
/// </summary>
public virtual float getFollowDistance() { return followDistanceFactor; }

public virtual float getFollowHeight() { return followHeightFactor; }

/// <summary>
/// ShowCamera and HideCamera toggle both the camera at cameraIndex and its AudioListener. They
/// assume that camera has an AudioListener component.
/// </summary>
public virtual void ShowCamera() {
	cameras[cameraIndex].enabled = true;
	((UnityEngine.AudioListener)cameras[cameraIndex].GetComponent(typeof(UnityEngine.AudioListener))).enabled = true;
}

public virtual void HideCamera() {
	cameras[cameraIndex].enabled = false;
	((UnityEngine.AudioListener)cameras[cameraIndex].GetComponent(typeof(UnityEngine.AudioListener))).enabled = false;
}

public virtual void ChangePlane(int plane){
	string environmentString = UnityEngine.PlayerPrefs.GetString("optionenvironment");
	index = plane;
	// The previous plane is deactivated and destroyed before UnloadUnusedAssets runs, so its
	// assets can be released.
	if(target != null){
		target.gameObject.SetActive(false);
		UnityEngine.Object.Destroy(target.gameObject);
	}
	UnityEngine.Resources.UnloadUnusedAssets();
	UnityEngine.GameObject newTarget = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(targetArray[index]));
	target = newTarget.transform;
	UnityEngine.AudioSource taudio = (UnityEngine.AudioSource)target.gameObject.GetComponent(typeof(UnityEngine.AudioSource));
	// The new plane starts silent.
	if (taudio) taudio.volume = 0;
	targetRenderer = (UnityEngine.MeshRenderer)newTarget.transform.FindChild(targetRendererArray[index]).GetComponent(typeof(UnityEngine.MeshRenderer));
	planeMovement = (PlaneMovement)target.GetComponent(typeof(PlaneMovement));
	planeMovement.joystick1 = joystick1;
	planeMovement.joystick2 = joystick2;
	planeMovement.settings = this;
	target.rigidbody.interpolation = UnityEngine.RigidbodyInterpolation.None;
	
	string gearName = target.name;
	gearName = gearName.Trim();
	// Instantiated objects get a "(Clone)" suffix of seven characters, which is removed here. For
	// example, "Jet(Clone)" becomes "JetGear". If no child has that name, gear is left unchanged.
	if (target.name.EndsWith("(Clone)")) gearName = gearName.Substring(0, gearName.Length - 7);
	gearName += "Gear";
	UnityEngine.Transform gearTransform = target.FindChild(gearName);
	if (gearTransform) planeMovement.gear = gearTransform.gameObject;
	
	// On Android and lower quality levels, the prefab's own shadow children are hidden and a
	// single shared simple shadow is used instead.
	if (Locks.os == OS.Android  || Locks.quality == Quality.Lowest || Locks.quality == Quality.Low || Locks.quality == Quality.Medium) {
		foreach (UnityEngine.Transform t in target) {
			if (t.gameObject.name.Contains("Shadow")) { t.gameObject.SetActive(false); continue;}
		}
		if (shadowSize[index] == -1) {
			float threshold = 7.5f;
			// With m the bounds extents magnitude, the divisor is Lerp(1.5, 3, (max(7.5, m) - 7.5)
			// / 42.5), and Lerp clamps at 3 for m ≥ 50. For m = 6 the size is 6 / 1.5 = 4. For m =
			// 28.75 it is 28.75 / 2.25 ≈ 12.78.
			shadowSize[index] = targetRenderer.bounds.extents.magnitude / UnityEngine.Mathf.Lerp(1.5f, 3.0f, (UnityEngine.Mathf.Max(threshold, targetRenderer.bounds.extents.magnitude) - threshold) / (50-threshold));
		}
		androidShadow.SetActive(true);
		((FS_ShadowSimple)androidShadow.GetComponent(typeof(FS_ShadowSimple))).SetSize(shadowSize[index]);
		if (index == 5) {
			((FS_ShadowSimple)androidShadow.GetComponent(typeof(FS_ShadowSimple))).shadowHoverHeight = 0.55f;
			((FS_ShadowSimple)androidShadow.GetComponent(typeof(FS_ShadowSimple))).adjustSize = false;
		}
		// Parented to the plane at its local origin, so the shadow follows it.
		androidShadow.transform.parent = target.transform;
		androidShadow.transform.localPosition = UnityEngine.Vector3.zero;
	}
	
	// The plane is placed at the origin before planeFollow receives CalculateDistances. The real
	// spawn pose is applied only after that.
	target.transform.position = UnityEngine.Vector3.zero;
	target.transform.rotation = UnityEngine.Quaternion.identity;
	planeFollow.SendMessage("CalculateDistances");
	
	// A saved pose is used once and then cleared, so the next load falls back to an airport. Pitch
	// is replaced with groundedRotation so the plane rests as if on the ground.
	if (Game.lastPlaneLocation) {
		target.transform.position = Game.lastPlanePosition;
		target.transform.localRotation = Game.lastPlaneRotation;
		//To get the plane to start on the ground.
		UnityEngine.Vector3 euler = target.transform.rotation.eulerAngles;
		euler.x = planeMovement.groundedRotation;
		target.transform.rotation = UnityEngine.Quaternion.Euler(euler);
		Game.lastPlaneLocation = false;
	} else {
		// Zero or negative airport numbers fall back to airport 1. If no "Airport{n}StartingPoint"
		// object exists, the plane stays at the origin.
		int airportToUse = Game.takeoffAirport;
		if (airportToUse <= 0) airportToUse = 1;
		UnityEngine.GameObject startingPoint = UnityEngine.GameObject.Find("Airport" + airportToUse + "StartingPoint");
		if (startingPoint) {
			target.transform.position = startingPoint.transform.position;
			// Roll and then yaw are copied from the starting point one axis at a time, and pitch
			// is set to groundedRotation.
			UnityEngine.Vector3 localEuler = target.transform.localRotation.eulerAngles;
			localEuler.z = startingPoint.transform.localRotation.eulerAngles.z;
			target.transform.localRotation = UnityEngine.Quaternion.Euler(localEuler);
			localEuler = target.transform.localRotation.eulerAngles;
			localEuler.y = startingPoint.transform.localRotation.eulerAngles.y;
			target.transform.localRotation = UnityEngine.Quaternion.Euler(localEuler);
			UnityEngine.Vector3 euler = target.transform.rotation.eulerAngles;
			euler.x = planeMovement.groundedRotation;
			target.transform.rotation = UnityEngine.Quaternion.Euler(euler);
		}
		// VTOL planes take the FinishPoint's full position and rotation, replacing the
		// starting-point pose.
		if (planeMovement.vtol) {
			UnityEngine.GameObject finishPoint = UnityEngine.GameObject.Find("Airport" + airportToUse + "FinishPoint");
			target.transform.position = finishPoint.transform.position;
			target.transform.rotation = finishPoint.transform.rotation;
		}
	}
	
	// Bounds extents of magnitude 15 or less get the small explosion pair, larger ones the big
	// pair.
	if (targetRenderer.bounds. extents.magnitude <= 15){
		planeMovement.explosion = smallExplosion;
		planeMovement.explosion2 = smallSecondExplosion;
	} else {
		planeMovement.explosion = bigExplosion;
		planeMovement.explosion2 = bigSecondExplosion;
	}
	// Plane index 5 has a single special explosion with no second stage.
	if(planeIndex == 5) {
		planeMovement.explosion = zepExplosion;
		planeMovement.explosion2 = null;
	}
	
	followDistanceFactor = followDistanceFactorArray[plane];
	followHeightFactor = followHeightFactorArray[plane];
	followDistanceFactor *= androidDistanceMod;
	followHeightFactor *= androidHeightMod;
	// Plane lights come on for night, storm and fog but not dusk. Airport lights come on for all
	// four of those environments, starting with only the takeoff and destination airports. Others
	// follow by proximity in Update.
	if (environmentString == "night" || environmentString == "storm" || environmentString == "fog") { //TURN ON PLANE LIGHTS
		foreach (UnityEngine.Transform t in target.transform) {
			if (t.name.EndsWith("Light")) t.gameObject.SetActive(true);
		}
	}
	if (environmentString == "night" || environmentString == "dusk" || environmentString == "storm" || environmentString == "fog") {
		lightsOn = true;
		for (int i=1; i<=8; i++) {
			if (i != Game.takeoffAirport && i != Game.destinationAirport) continue;
			TurnOnAirportLights(i);
		}
	}
	// The plane is activated only after full setup. The dependent scripts are then told about the
	// switch, and time is set back to normal speed.
	target.gameObject.SetActive(true);
	PokeScripts();
	for (int i=0; i < cameras.Length; i++)
		ChangeCamera(true);
	UnityEngine.Time.timeScale = 1;
}

public virtual void TurnOnAirportLights(int airportIndex) {
	// Expects a 1-based airport number from 1 to 8. The flag lives at slot n-1, and the scene
	// object is found by the name "Airport" plus the number.
	airportLightsOn[airportIndex-1] = true;
	UnityEngine.GameObject airport = UnityEngine.GameObject.Find("Airport" + airportIndex);
	foreach (UnityEngine.Transform child in airport.transform) {
		// Only grandchildren of the airport are searched, and those whose names end in "Lights"
		// are activated.
		foreach (UnityEngine.Transform subChild in child) {
			if (subChild.name.EndsWith("Lights")) subChild.gameObject.SetActive(true);
		}
	}
}

public virtual void PokeScripts() {
	// Every dependent object is told the plane changed. planeFollow, wingCamera and both mission
	// scripts are messaged only while active in the hierarchy.
	if (planeFollow.gameObject.activeInHierarchy) planeFollow.SendMessage("SwitchPlane");
	helps.gameObject.SendMessage("SwitchPlane");
	if (wingCamera.gameObject.activeInHierarchy) wingCamera.SendMessage("SwitchPlane");
	directionScript.SendMessage("SwitchPlane");
	altitudeFastScript.SendMessage("SwitchPlane");
	altitudeSlowScript.SendMessage("SwitchPlane");
	speedScript.SendMessage("SwitchPlane");
	if (missionScript.gameObject.activeInHierarchy) missionScript.SendMessage("SwitchPlane");
	if (missionScript2.gameObject.activeInHierarchy) missionScript2.SendMessage("SwitchPlane");
	pause.SendMessage("SwitchPlane");
	distance.SendMessage("SwitchPlane");
}

public virtual void Crash() {
	crashed = true;
	ChangeCamera(false);
	// Update compares against this time and returns to the main menu after
	// secondsToWaitAfterCrash, which is 6 seconds by default.
	crashTimerStartTime = UnityEngine.Time.realtimeSinceStartup;
}		

public virtual void showExplosion(UnityEngine.GameObject explosion, float waitTime) {
	StartCoroutine(showExplosionAfterTime(explosion, waitTime));
}

public virtual System.Collections.IEnumerator showExplosionAfterTime(UnityEngine.GameObject explosion, float waitTime) {
	// WaitForSeconds counts scaled game time, so a slowed or paused time scale delays the
	// explosion.
	yield return new UnityEngine.WaitForSeconds(waitTime);
	explosion.SetActive(true);
}

/// <summary>
/// Picks a fresh random skybox for dusk, night, wind and day. Storm and fog leave selection null,
/// so their current sky stays. The dusk flare chosen in Start is not changed.
/// </summary>
public virtual void SwitchSkybox() {
	string selectedSkybox=null;
	string environmentString = UnityEngine.PlayerPrefs.GetString("optionenvironment");
	if (environmentString == "dusk")
		selectedSkybox = duskSkybox[UnityEngine.Random.Range(0,numSkyboxes)];
	else if (environmentString == "storm")
		{ }
	else if (environmentString == "night")
		selectedSkybox = nightSkybox[UnityEngine.Random.Range(0,numSkyboxes)];
	else if (environmentString == "fog")
		{ }
	else if (environmentString == "wind")
		selectedSkybox = daySkybox[UnityEngine.Random.Range(0,numSkyboxes)];
	else //DEFAULT TO DAY
		selectedSkybox = daySkybox[UnityEngine.Random.Range(0,numSkyboxes)];
	if (!string.IsNullOrEmpty(selectedSkybox)) {
		UnityEngine.Material oldSkybox = skybox;
		skybox = (UnityEngine.Material)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(selectedSkybox));
		SwitchSkybox(skybox);
		// The old clone is destroyed only after the new one has been applied.
		if (oldSkybox) UnityEngine.Object.Destroy(oldSkybox);
	}
}

/// <summary>
/// Records the material as currentSkybox. With useSkyboxCamera set, each skybox camera must carry a
/// Skybox component.
/// </summary>
public virtual void SwitchSkybox(UnityEngine.Material skybox) {
	currentSkybox = skybox;
	if (useSkyboxCamera) {
		foreach (UnityEngine.Camera cam in skyboxCameras) ((UnityEngine.Skybox)cam.GetComponent(typeof(UnityEngine.Skybox))).material = skybox;
	}
	else UnityEngine.RenderSettings.skybox = skybox;
}
}
