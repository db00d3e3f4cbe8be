/*
 * Positions a chase camera behind and above a plane target held by settings, easing its yaw and
 * height while copying the target's pitch and roll. SwitchPlane reads the target and its follow
 * factors and scales them by planeSize, so CalculateDistances must run first for the current
 * renderer. Each FixedUpdate works out the wanted pose, snaps to it after a switch or a request
 * from the plane, otherwise damps toward it, then Change places the camera and mirrors it onto the
 * skybox camera when that is enabled.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]

public class PlaneFollow : MonoBehaviour {

	// These are defina accross all planes
	public float vFactorLow = 0.5F;
	public float vFactorHigh = 2f;
	public float heightAdd;
	private float heightAddFactor = 0.16f;
	
	public Settings settings;

	private Transform target;
	private PlaneMovement targetPlaneMovement;
	
	private MeshRenderer targetRenderer;
	private AudioSource targetAudioSource;
	

	//from Settings
	
	public float distanceFactor = 2.8f;
	public float heightFactor = 0.42f;


	public float distance;
	public float height = 5.0f;
	public float planeSize;
	private float curDistance;
	private float curHeight;
	
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public bool justSwitched = false;

	public float maxDiff = 8;
	
	private Quaternion currentRotation;
	private float currentHeight;
	private float planeDampening=1f;
	private float switchedTime;
	private float slowSwitchSpan=0.65f;
	private bool inSlowSwitchSpan;
	
	public Camera skyboxCamera;
	
	private bool alwaysTrue = true;

	public float touchDamping=2;
	private Vector3 lastChange;
	private float lastTouchVal;
	
	private float lastHeightChange;
	private float lastHeightTouchVal;
	public float heightAdjustDamping = 3;
	private float heightAdjust = 0;
	
	public float wantedRotationAngleY;
	public float currentRotationAngleY;
	
	// Use this for initialization
	public virtual void Start () {
		switchedTime = Time.timeSinceLevelLoad;
		inSlowSwitchSpan = false;

		// With a skybox camera drawing the background, this camera clears only depth so it draws
		// over that image.
		if (settings.useSkyboxCamera)
			camera.clearFlags = CameraClearFlags.Depth;
		
	}

	public virtual void CalculateDistances(){
		planeSize = settings.targetRenderer.bounds.extents.magnitude;
	}

	public virtual void SwitchPlane(){
		target = settings.target;
		targetRenderer = settings.targetRenderer;

		distanceFactor = settings.getFollowDistance();
		heightFactor = settings.getFollowHeight();
		
		// Follow offsets scale with the plane's bounds: a planeSize of 10 with factors 2.8 and
		// 0.42 gives distance 28 and height 4.2.
		distance = planeSize * distanceFactor;
		height = planeSize * heightFactor;
		heightAdd = heightAddFactor;
		
		targetPlaneMovement = (PlaneMovement)target.GetComponent(typeof(PlaneMovement));
		
		targetAudioSource = (AudioSource)target.GetComponent(typeof(AudioSource));
		if(targetAudioSource != null){
			targetAudioSource.dopplerLevel = 1f;
			targetAudioSource.volume = 1f;
		}
		
		// Soft transition from previous height:
		Vector3 pos = transform.position;
		pos.y = target.position.y;
		transform.position = pos;
		
		// Faster planes get quicker height tracking: maxSpeed 30000 gives 0.75, and anything at or
		// above 60000 gives 1.
		planeDampening = Mathf.Lerp(0.5f,1f,targetPlaneMovement.maxSpeed/60000f);

		switchedTime = Time.timeSinceLevelLoad;
		// Setting justSwitched and zeroing currentHeight keeps Change idle until the next
		// FixedUpdate snaps the camera to the new target.
		justSwitched = true;
		inSlowSwitchSpan = false;
		currentHeight = 0;
	}
	
	public virtual void OnEnable(){
		switchedTime = Time.timeSinceLevelLoad;
		inSlowSwitchSpan = false;
		currentHeight = 0;
		
		if(targetAudioSource != null){
			targetAudioSource.dopplerLevel = 1f;
			targetAudioSource.volume = 1f;
		}
		
		if (settings.useSkyboxCamera)
			skyboxCamera.gameObject.SetActive(true);
	}
	
	public virtual void OnDisable(){
		if (settings.useSkyboxCamera)
			skyboxCamera.gameObject.SetActive(false);
	}
	

	// Update is called once per frame
	public virtual void  FixedUpdate (){
		
		if (!target)
			return;
		
		// After a crash the camera drifts out toward 2.5 times the distance and 6 times the
		// height, closing a fraction fixedDeltaTime of the gap each step.
		if (settings.crashed || targetPlaneMovement.crashed) {
			curDistance = Mathf.Lerp(curDistance,distance*2.5f,Time.fixedDeltaTime);
			curHeight = Mathf.Lerp(curHeight,height*6,Time.fixedDeltaTime);
		} else {
			curDistance = distance;
			curHeight = height;
		}

		float wantedRotationAngleX = target.eulerAngles.x;
		float wantedRotationAngleZ = target.eulerAngles.z;
		
		wantedRotationAngleY = target.eulerAngles.y;

		var wantedHeight = target.position.y + curHeight;
		
		var currentRotationAngleX = transform.eulerAngles.x;
		var currentRotationAngleZ = transform.eulerAngles.z;
		
		currentRotationAngleY = transform.eulerAngles.y;
		currentHeight = transform.position.y;
		
		// Pitch and roll are copied from the target rather than damped, so only yaw and height are
		// smoothed.
		currentRotationAngleX = target.eulerAngles.x;
		currentRotationAngleZ = target.eulerAngles.z;
		
		
		// A fresh switch or a request from the plane snaps yaw and height straight to the wanted
		// values and clears the request.
		if(justSwitched || (targetPlaneMovement && targetPlaneMovement.updateCameraImmediately)){
			if(targetPlaneMovement) targetPlaneMovement.updateCameraImmediately = false;
			switchedTime = Time.timeSinceLevelLoad;
			justSwitched = false;
			currentRotationAngleY = wantedRotationAngleY;
			currentHeight = wantedHeight;
		} else {
			currentRotationAngleY = Mathf.LerpAngle(currentRotationAngleY, wantedRotationAngleY, rotationDamping * Time.fixedDeltaTime);
		
		
			// Height catches up faster at speed: speed 25000 gives 1.25, zero gives 0.5, and 50000
			// or more gives 2.
			float speedDiff = Mathf.Lerp(0.5f,2f,targetPlaneMovement.speed/50000f);

			if(inSlowSwitchSpan){
				if(Time.timeSinceLevelLoad-switchedTime > slowSwitchSpan) inSlowSwitchSpan=false;
				else currentHeight = Mathf.Lerp(wantedHeight, currentHeight, Mathf.Sqrt((Time.timeSinceLevelLoad-switchedTime)/slowSwitchSpan));
			}
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, planeDampening * heightDamping * speedDiff * Time.fixedDeltaTime);
		}
		
		
		
		currentRotation = Quaternion.Euler(currentRotationAngleX, currentRotationAngleY, currentRotationAngleZ);

		Change ();

	}
	
	public virtual void LateUpdate(){
	}
	
	public virtual void Change(){
		if(currentHeight == 0 || justSwitched) return;
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		
		// Because the rotation includes pitch, this offset has a vertical part, which the next
		// step discards by setting y to currentHeight.
		transform.position = transform.position - currentRotation * Vector3.forward * curDistance;
		
		// Set the height of the camera
		Vector3 pos = transform.position;
		pos.y = currentHeight;
		transform.position = pos;
		
		// Always look at the target	
		if(heightAdd == 0)
			transform.LookAt (target);
		else
			transform.LookAt (new Vector3(target.position.x, target.position.y + heightAdd,target.position.z));

		// The skybox camera copies the final pose so the background turns with the view.
		if (settings.useSkyboxCamera) {
			skyboxCamera.transform.position = transform.position;
			skyboxCamera.transform.rotation = transform.rotation;
		}
	}
	public virtual void Main(){}
}
