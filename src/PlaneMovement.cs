using UnityEngine;

// THIS SCRIPT CONTAINS THE MAJORITY OF THE PLANE'S PHYSICS
[System.Serializable]
public class PlaneMovement : MonoBehaviour {
	private float rotationx;
	private float lastHorizontalAxis;
	private bool tookOff;
	private float directionLinedUpStartTime;
	public float rotationy;
	public float rotationz;
	private float positionx;
	public float positiony;
	private float positionz;
	
	public Settings settings;
	
	public float windMultiplier = 1.0f; // multiplier for the wind effects
	
	public bool updateCameraImmediately; // this will make the camera update to the position of the plane (as soon as possible after the script running it changes its position in update) - this will avoid unnecessary camera judders as we land
	public bool rotateNormalOnGround = false; // slower turning when the plane is on the ground
	
	public float upDownResponsiveness = 30; // the higher the number the more sensitive the plane is when we move the joystick up and down
	public float rotationRate = 60; // how quickly the plane turns left and right
	public float maxSpeed = 6000; // speed plane goes at maximum acceleration
	public float maxRotation = 70; // how much the plane rotates left and right whilst turning
	public float rotateBackRotation = 80; // how much rotation should make the plane rotate the ailerons back (1 = only very specific angles are included, 90 = all angles are included)- just a generic dampening method
	private float maxBank = 30;
	public float dampening = 0.5f; // a dampening method for the planes rotation
	public float takeoffspeed = 1800; // the speed at which the plane can start to take off
	public float easyMinimumAirspeed = 1500; // plane cannot descend below this speed in the air
	public float minimumAirspeed = 1500; // plane cannot descend below this speed in the air
	public float hardMinimumAirspeed = 1500; // plane cannot descend below this speed in the air
	private float minimumAirspeedFactor;
	public float slowspeed = 400; // the speed at which the plane can no longer control ailerons and the speed at which the plane control surfaces start to stablise the flight
	public float startingSpeed; // the speed of the plane when level began
	public float throttleRate = 350; // the rate at which the throttle changes speed
	public float decelerationFactor = 2; // faster deceleration when breaking than when accelerating
	
	public bool developmentMode;
	public float groundedRotation = 0.0f; // the rotation the plane will be at when it is on the ground when not moving
	
	private bool landing;
	public bool grounded = true; // am I on the ground?
	private float groundFriction = 20f; // how quickly the plane brakes
	
	public GameObject gear; // the gear to put on and off when landing and taking off
	
	private float realisticSoftModifier = 5.3f;
	public float dropRate = 10;
	public float bankRate = 70;
	
	public float groundHitDist = 0.23f; // This is the distance that you are off the ground when you're grounded
	public float groundHitDistCheck = 2f; // This is the distance that you have to be away from the ground for the ground to check
	
	public float developmentModeThrottle = -1;
	private float developmentModeThrottleTime = -1; // the step the keys last moved the throttle in
	public bool brakeAutomatically = true; // brake on the ground when the throttle is at zero
	
	public bool vtol; // on/off function for the plane being capable of vtol flight
	public float vtolHoverMax = 2000; // the maximum speed that the plane will go slower and slower upwards at when taking off in vtol mode
	public float vtolTransMax = 8000; // the speed the plane will transition from vtol to normal horizontal takeoff - it will have a smooth ease into deciding not to fly vertically up.
	public float vtolResponsiveness = 3; // the speed that it will change rotation for takeoff- includes min speed
	
	public bool blimp;
	
	public float speed; // current speed of plane
	public float desiredSpeed; // designated speed of plane
	
	private float rightleftsoft; // stable flight bias in the bank axis
	private float rightleftsoftabs; // stable flight bias in the bank axis
	private float updownsoft; // stable flight bias in the up and down axis
	private float updownsoftabs; // stable flight bias in the up and down axis
	
	public bool realistic; // Different calculations to make the plane turn and bank
	[System.NonSerialized]
	public static float accelerometerHorizFactorHigh = 3.8f;
	[System.NonSerialized]
	public static float accelerometerVertFactorHigh = 3.2f;
	[System.NonSerialized]
	public static float accelerometerHorizFactorLow = 1.9f;
	[System.NonSerialized]
	public static float accelerometerVertFactorLow = 1.5f;
	[System.NonSerialized]
	public static float startingAccelerometerVerticalRotation = 0.67f;
	[System.NonSerialized]
	public static float volumeMax = 1;
	
	
	public bool crashed = false;
	
	// The gameObject for the explosions should be here for unusual stuff
	public GameObject explosion;
	public GameObject explosion2;
	
	public Joystick joystick1;
	public Joystick joystick2;
	
	public ParticleAnimator leftExhaust; // The left jet-engine exhaust on the plane
	public ParticleAnimator rightExhaust; // The right jet-engine exhaust on the plane
	public float maxExhaustForce = 5;
	
	public int maxY = 30000;
	
	private GameObject autoLandZone; // The help zone the plane is currently inside
	
	
	
	public int landedAtAirport; // The airport that you've landed at when you've landed - it's taken from the name of the Airport1 or 2 etc. for whatever airport
	private AudioSource audioSource; // the audio of the whole thing (not including the lightning)
	public bool playLandingSound = true;
	
	
// Sound that the plane aircraft makes when flying
	private float volume = -0.3f;
	private bool volumeDone = false;
	private GameObject destination;
	public bool smallProp;
	public bool largeProp;
	public bool smallJet;
	public bool largeJet;
	
	public virtual void Start() {
		// Distance calculation
    	if (Game.destinationAirport > 0) {
    		destination = GameObject.Find("Airport" + Game.destinationAirport+"SafeLandingZone");
    	}
		// Speed and desired speed start equal so the throttle easing does not ramp from zero on
		// the first physics step.
		speed = startingSpeed;
		desiredSpeed = startingSpeed;
		if(developmentMode){
			joystick1.gameObject.SetActive(false);
			joystick2.gameObject.SetActive(false);
			GameObject obj = GameObject.Find("ThrottleLine");
			if(obj != null){obj.SetActive(false);} 
			// Maps the starting speed onto the -1..1 throttle range used by getThrottle, e.g.
			// desiredSpeed 3000 with maxSpeed 6000 gives 0.
			developmentModeThrottle = (desiredSpeed / maxSpeed) * 2 - 1;
		}
		// grounded already starts true, so this call changes nothing and fires none of the landing
		// side effects in setGrounded.
		setGrounded(true);
		// put gear back on
		if(gear != null){
			gear.SetActive(true);
		}
		
		if(settings.hardDifficulty){
			minimumAirspeed = hardMinimumAirspeed;
		}
		else if(settings.easyDifficulty){
			minimumAirspeed = easyMinimumAirspeed;
		}
		// Kept as the base for the lerp factors below once minimumAirspeed has been chosen for the
		// difficulty.
		minimumAirspeedFactor = minimumAirspeed;
		
		crashed = false;
		
		
		// Deactivating the second joystick
		if(settings.accelerometer){
			joystick2.gameObject.SetActive(false);
		}
		// End deactivating the second joystick
		
		
		// Start sound 
		audioSource = (AudioSource) gameObject.GetComponent(typeof(AudioSource));	
			
		// The inspector volume becomes the fade-in ceiling; the source is then muted so fadeIn can
		// ramp up to it.
		volumeMax = audioSource.volume;
		SoundOn();
		// End start sound
	}
	
	// Main engine audio on
	public virtual void SoundOn(){
		if(settings.soundOn){
			audioSource.playOnAwake = true;
			audioSource.Play();
			audioSource.rolloffMode = AudioRolloffMode.Linear;
			// Toggling enabled restarts the source so the new settings take effect.
			audioSource.enabled = false; audioSource.enabled = true;
			volumeDone = false;
			// Starting below zero keeps the engine silent for about half a second (0.3 / 0.6 per
			// second) before it becomes audible.
			volume = -0.3f;
			audioSource.volume = 0f;
		}	
		else{
			audioSource.volume = 0f;
			volumeDone = true;
		}
	}
	
	
	// Functioning of joysticks
	public virtual float getVerticalAxis(){
		float yAxis;
		if (developmentMode){
			yAxis = Input.GetAxis("Vertical") * 1.2f;
		}
		else if(!settings.accelerometer){
			// The stick's y is halved and then scaled by 1.2, so full deflection gives 0.6 while
			// keyboard input reaches 1.2.
			yAxis = joystick2.position.y/2;
			yAxis = yAxis * 1.2f;
			if(settings.joystickReversed){
				yAxis = -yAxis;
			}
		} else {
			Vector3 acceleration = Vector3.zero;
			acceleration.x = -Input.acceleration.y;
			acceleration.z = Input.acceleration.x;
			// Tilt readings longer than 1 (shake or a hard jolt) are normalized so a spike cannot
			// exceed a full tilt.
			if (acceleration.sqrMagnitude > 1)
			acceleration.Normalize();
			
			yAxis = -acceleration.x;
			// Offsets the neutral pitch so the phone held at a natural viewing angle reads as
			// level flight.
			yAxis += startingAccelerometerVerticalRotation;
			
			if(settings.accelerometerLowSensitivity){
				yAxis *= accelerometerVertFactorLow;
			} else {
				yAxis *= accelerometerVertFactorHigh;
			}
			
			yAxis = Mathf.Clamp(yAxis, -1, 1);
		}
		return yAxis;
	}
	
	public virtual float getHorizontalAxis(){
		float xAxis;
		if (developmentMode){
			xAxis = Input.GetAxis("Horizontal") * 1.5f;
		} else {
			if(!settings.accelerometer){
				xAxis = joystick2.position.x * 1.5f;
			} else {
				Vector3 acceleration = Vector3.zero;
				acceleration.x = -Input.acceleration.y;
				acceleration.z = Input.acceleration.x;
				if (acceleration.sqrMagnitude > 1)
				acceleration.Normalize();
				
				if(settings.accelerometerLowSensitivity){
					xAxis = acceleration.z * accelerometerHorizFactorLow;
				} else {
					xAxis = acceleration.z * accelerometerHorizFactorHigh;
				}
				
				xAxis = Mathf.Clamp(xAxis, -1, 1);
			}
		}
		return xAxis;
	}
	
	public virtual float getThrottle(){
			// Keyboard throttle in development mode
			float throttle;
			if(developmentMode){
				int keyThrottleRate = 1;
				// The keys move the throttle once per physics step, however often it is read in it.
				if(developmentModeThrottleTime != Time.time){
				developmentModeThrottleTime = Time.time;
				if(Input.GetKey(KeyCode.Space)){
					// Space and P both raise the throttle at one unit per second; L lowers it.
					developmentModeThrottle = developmentModeThrottle + keyThrottleRate * Time.fixedDeltaTime;
				}
				if(Input.GetKey(KeyCode.P)){
					developmentModeThrottle = developmentModeThrottle + keyThrottleRate * Time.fixedDeltaTime;
				}
				if(Input.GetKey(KeyCode.L)){
					developmentModeThrottle = developmentModeThrottle - keyThrottleRate * Time.fixedDeltaTime;
				}
				}
				// Clamped to -1..1 so the speed mapping in FixedUpdate stays between 0 and
				// maxSpeed.
				developmentModeThrottle = Mathf.Clamp(developmentModeThrottle, -1, 1);
				throttle = developmentModeThrottle;
			} else {
				throttle = joystick1.position.y;
			}
			return throttle;
	}
	
	// Sound
	public virtual void fadeIn(){
		// Assumes a call on every fixed step; the fade runs at 0.6 volume per second.
		volume += 0.6f * Time.fixedDeltaTime;
		
		if(volume > 0){
		
		// Stops at the inspector volume and sets volumeDone so FixedUpdate stops calling this
		// method.
		if(volume >= volumeMax) {
			volume = volumeMax;
			volumeDone = true;
		}
		
		audioSource.volume = volume;
		} else {
			audioSource.volume = 0;
		}
	}
	

	// This is used for the title so the plane does not sky-rocket off
	public virtual void Stop() {
		speed = 0;
		desiredSpeed = 0;
		if (developmentMode){
		developmentModeThrottle = -1;
		} else {
		joystick1.Stop();
		}
	}

	// onUpdate physics engine
	public virtual void FixedUpdate() {
		// Audio volume setting
		if(!volumeDone){
			fadeIn();
		}
		
		// Crash calculation
		if(crashed){
			// Only positive speed is zeroed; the crashed object has already been deactivated by
			// crashPlane.
			if(speed > 0){
				speed = 0;
			}
		} else {
		
			// Variables
			rotationx = transform.eulerAngles.x;
			rotationy = transform.eulerAngles.y;
			rotationz = transform.eulerAngles.z;
			positionx = transform.position.x;
			positiony = transform.position.y;
			positionz = transform.position.z;
			
			// Up and down movement
			if(speed >= minimumAirspeed){
				// Pitch input only applies at minimum airspeed or above, so a slow plane cannot
				// nose up.
				var planeVerticalAlignmentDegree = getVerticalAxis() * Time.fixedDeltaTime * upDownResponsiveness;
				if(!grounded || speed >= takeoffspeed){
					var verticalRotToApply = 0.0f;
					if(speed >= takeoffspeed || planeVerticalAlignmentDegree >= 0){
						verticalRotToApply = planeVerticalAlignmentDegree;
					} else {
						// Between minimumAirspeed and takeoffspeed a nose-down input is scaled
						// from a third up to full strength, e.g. halfway between them gives about
						// two thirds.
						verticalRotToApply = Mathf.Lerp(planeVerticalAlignmentDegree / 3, planeVerticalAlignmentDegree, (speed - minimumAirspeedFactor) / (takeoffspeed - minimumAirspeedFactor));
					}
					
					if(!vtol || !grounded || planeVerticalAlignmentDegree <= 0){
					// Within the 300 units below maxY the input is faded to zero toward the
					// ceiling, e.g. 150 units below it gives half the input.
					var altitudeSpecificHeight = positiony - (maxY - 300);
					if(!(altitudeSpecificHeight <= 0) && !(planeVerticalAlignmentDegree >= 0)){
						altitudeSpecificHeight = Mathf.Clamp(altitudeSpecificHeight, 0, 300);
						altitudeSpecificHeight = 300 - altitudeSpecificHeight;
						verticalRotToApply = Mathf.Lerp(0.0f, planeVerticalAlignmentDegree, altitudeSpecificHeight / 300);
					}
					
					// A nose-down input is blocked until the plane has left the ground once.
					if(verticalRotToApply > 0 && !tookOff){
						verticalRotToApply = 0;
					}
					transform.Rotate(verticalRotToApply, 0, 0);
					}
				}
			// End up and down movement
			
			// Max out y rotation
				if(transform.eulerAngles.x < 300){if(transform.eulerAngles.x > 250){
				Vector3 maxUpAngles = transform.eulerAngles;
				maxUpAngles.x = 300;
				transform.eulerAngles = maxUpAngles;
				}}
				if(transform.eulerAngles.x > 80){if(transform.eulerAngles.x < 110){
				Vector3 maxDownAngles = transform.eulerAngles;
				maxDownAngles.x = 80;
				transform.eulerAngles = maxDownAngles;
				}}
			}
						
		
		// If player taking off
		float rotationToStartAtMax = maxRotation;
		float backRotationToStartAt = rotateBackRotation;
		// On the ground the bank limit falls from maxRotation to 20 degrees.
		if (grounded){ rotationToStartAtMax = 20;}
		
		bool dontDampSide = false;
		
		
		// Left and right movement slow down
		var planeHorizontalAlignmentDegree = getHorizontalAxis();
		
		if(grounded){
			// On the ground the raw input is ignored and the last value decays toward zero at 2.4
			// per second.
			planeHorizontalAlignmentDegree = Mathf.Lerp(lastHorizontalAxis, 0, Time.fixedDeltaTime * 2.4f);
		}
		
		lastHorizontalAxis = planeHorizontalAlignmentDegree;
		
		// In the air turning comes from the bank (rightleftsoft), not straight from the stick.
		float rotationForEachFixedUpdate = Time.fixedDeltaTime * rotationRate * rightleftsoft;
			if (grounded){
				rotationForEachFixedUpdate = Time.fixedDeltaTime * rotationRate * getHorizontalAxis() * 0.2f;
				if (rotateNormalOnGround){
					rotationForEachFixedUpdate *= 0.2f;
				} else if(speed < 500)
				// This is for < sped to counter the sudden change in rotationhandling because it's far faster than the handling changes
				rotationForEachFixedUpdate *= Mathf.Lerp(2 , 1, speed / 500);
			}
		
		transform.Rotate(0, rotationForEachFixedUpdate, 0, Space.World);
		
		// Left and right bank slow-down area
		bool rotateLRSmall = false;
		var tiltX = 0.0f;
		
		if(rotationz > rotationToStartAtMax && rotationz < 180){
			if(planeHorizontalAlignmentDegree > 0){rotateLRSmall = true;} // Left side bank on left hand side cut off point
		} else if (rotationz < (360 - rotationToStartAtMax) && rotationz > 180){
			if(planeHorizontalAlignmentDegree < 0){rotateLRSmall = true;} // Right side bank on right hand side cut off point
		} else {
			// Banking is allowed inside the limit, and past it only back toward level.
			rotateLRSmall = true; // if it is in fast angles
		}
		
		// This is for the angles with the transform rotation for y above
		if(rotationz > 180){
			tiltX = (360 - rotationz) / rotationToStartAtMax;
		} else {
			tiltX = rotationz / rotationToStartAtMax;
		}
		
		// No banking on the ground in vtol mode or below takeoff speed
		if(grounded){ if(vtol || speed < takeoffspeed){
				rotateLRSmall = false;
			}
		}
		
		// Anti-vertical crash method
		if(rotateLRSmall){
			if(realistic){
				// In realistic mode steep banks get less input; below 0.7 of the limit full input
				// is used.
				var tiltBank = 1 - rightleftsoftabs/realisticSoftModifier;
				if(tiltX < 0.7f){tiltBank = 1;}
				transform.Rotate(0, 0, Time.fixedDeltaTime * bankRate * planeHorizontalAlignmentDegree * -1 * tiltBank);
			} else {
				transform.Rotate(0, 0, Time.fixedDeltaTime * bankRate * (1 - rightleftsoftabs) * planeHorizontalAlignmentDegree * -1);
			}
		}
		
		
		// This is to calculate the one of the fast rotation handlings values for every angle
		// for y axis
		
		if(rotationz > 0){if(rotationz < 90){
		// Maps the bank angle to a turn bias, e.g. 45 degrees gives -0.99; 7.92 equals 360 times
		// 2.2/100, so it mirrors the other side and 315 gives 0.99.
		rightleftsoft = rotationz * 2.2f / 100 * -1;
		}}
		if(rotationz > 270) {
		rightleftsoft = 7.92f - rotationz * 2.2f / 100;
		}
		
		// What to do for damping purposes next
		if(transform.eulerAngles.z > rotationToStartAtMax && transform.eulerAngles.z < 180 && planeHorizontalAlignmentDegree < 0){
			dontDampSide = true;
		} else if (transform.eulerAngles.z < (360 - rotationToStartAtMax) && transform.eulerAngles.z > 180 && planeHorizontalAlignmentDegree > 0){
			dontDampSide = true;
		}
		
		// Pitch stabilisation only updates above slowspeed; below it the last value is kept.
		if(speed > slowspeed) {
			if(rotationx > 0){if(rotationx < 90){
			updownsoft = rotationx * 2.2f / 100 * -1;
			}}
			if(rotationx > 270) {
			updownsoft = 7.92f - rotationx * 2.2f / 100;
			}
		}
		
		if(rightleftsoft > 1){rightleftsoft = 1;}
		if(rightleftsoft < -1){rightleftsoft = -1;}
		if(updownsoft > 1){updownsoft = 1;}
		if(updownsoft < -1){updownsoft = -1;}
		// Values within 0.01 of zero are snapped to zero so level flight does not creep.
		if(rightleftsoft > -0.01f){if(rightleftsoft < 0.01f){rightleftsoft = 0;}}
		if(updownsoft > -0.01f){if(updownsoft < 0.01f){updownsoft = 0;}}
		// End right and left slow-down bank code
		
		rightleftsoftabs = Mathf.Abs(rightleftsoft);
		updownsoftabs = Mathf.Abs(updownsoft);
		
		// Damping method
		if(!dontDampSide){
			// For bank
			if(rotationz < backRotationToStartAt){	// standard rotation out back of bank - backRotationToStartAt is value
				// Rotates back toward level in proportion to the bias; pitch recovers at -50 and
				// 30, so nose-up and nose-down differ.
				transform.Rotate(0, 0, rightleftsoftabs * Time.fixedDeltaTime * -100 * dampening);
			}
			if(rotationz > (360 - backRotationToStartAt)){	// standard rotation out back of bank  - backRotationToStartAt is the value
				transform.Rotate(0, 0, rightleftsoftabs * Time.fixedDeltaTime * 100 * dampening);
			}
			
			// For y axis
			if(rotationx < backRotationToStartAt){	// standard rotation out back of bank
				transform.Rotate(updownsoftabs * Time.fixedDeltaTime * -50 * dampening, 0, 0);
			}
			if(rotationx > (360 - backRotationToStartAt) ){	// standard rotation out back of bank
				transform.Rotate(updownsoftabs * Time.fixedDeltaTime * 30 * dampening, 0, 0);
			}
		}
		// End dampening method
		
		// Up and down movement
		if(vtol && speed < vtolTransMax){
			if(speed >= takeoffspeed) {
				// Wraps the pitch into -180..180 so the VTOL climb follows the nose angle.
				var degreesToChange = -transform.localEulerAngles.x;
				while (degreesToChange > 180) {
					degreesToChange -= 360; 
				}
				while (degreesToChange < -180) {
					degreesToChange += 360;
				}
				
				degreesToChange *= Time.fixedDeltaTime;
				degreesToChange *= vtolResponsiveness;
				
				var speedMultiplier = speed * 0.0005f;
				// The multiplier is at least 1; above 2000 speed it grows, e.g. 4000 gives 2.
				degreesToChange *= Mathf.Clamp(speedMultiplier, 1, speedMultiplier);
				// The vertical lift fades to zero between vtolHoverMax and vtolTransMax, e.g.
				// halfway gives half the lift.
				degreesToChange = Mathf.Lerp(degreesToChange, 0.0f, (speed - vtolHoverMax) / (vtolTransMax-vtolHoverMax));
				transform.Translate(0, degreesToChange, 0, Space.World);
				
				if(speed > vtolHoverMax){
					// Forward movement rises from zero to full over the same speed range; a blimp
					// always gets full forward speed.
					var multiply = Mathf.Lerp(0.0f, speed / 20 * Time.fixedDeltaTime, (speed - vtolHoverMax) / (vtolTransMax-vtolHoverMax));
					if (blimp){ multiply = speed / 20 * Time.fixedDeltaTime;}
					transform.Translate(0, 0, multiply);
				}
			}
		} else {
		
		// Let the plane go forward if above required speed to fly
		// game controls
		if(speed >= takeoffspeed){ // if the speed is above landing speed - even in the air the plane will keep going forwards in a direction.
			// Speed is divided by 20 to get world units per second, e.g. 6000 gives 300.
			transform.Translate(0, 0, speed / 20 * Time.fixedDeltaTime);
		} else {
		// Let the plane speed go down when below minimum required flight speed and it has taken off
			
			if(speed >= minimumAirspeed && !grounded){
				
			var newPlanePosition = transform.position + transform.forward * speed/20*Time.fixedDeltaTime;
				if(newPlanePosition.y > positiony){
					// Between minimumAirspeed and takeoffspeed the plane sinks by up to dropRate
					// per second, less as speed nears takeoffspeed.
					newPlanePosition.y = Mathf.Lerp(positiony - dropRate*Time.fixedDeltaTime, newPlanePosition.y, (speed - minimumAirspeedFactor) / (takeoffspeed - minimumAirspeedFactor));
				} else {
				newPlanePosition.y = Mathf.Lerp(newPlanePosition.y - dropRate*Time.fixedDeltaTime, newPlanePosition.y, (speed - minimumAirspeedFactor) / (takeoffspeed - minimumAirspeedFactor));
				}
				transform.position = newPlanePosition;
			
			} else {
				transform.Translate(0, 0, speed / 20 * Time.fixedDeltaTime);
				
				Vector3 levelPosition = transform.position;
				levelPosition.y = positiony;
				// On the ground or below minimum airspeed height is pinned to the start-of-step
				// value, so the plane only moves flat.
				transform.position = levelPosition;
			}
			
			
		}}
		// End Vtol
		
		// Grounded stuff
		var castDirection = new Vector3(0,-1,0);
		RaycastHit groundHitInfo = default(RaycastHit);
		// Below minimumAirspeed the block runs even without a hit, so groundHitInfo may be empty;
		// the collider null check below depends on that.
		if (speed < minimumAirspeed || Physics.Raycast(transform.position, castDirection, out groundHitInfo, groundHitDist + 0.05f)){ // instant take off check only if the distance is given
			if (speed < minimumAirspeed || groundHitInfo.collider.gameObject.tag.Equals("runway")){
				
				// Start: Temporary measures 
					if(groundHitInfo.point.y == 0){
						// A hit point at height zero (or no hit) triggers a longer 1000 unit cast
						// to find the ground.
						Physics.Raycast(transform.position, new Vector3(0,-1,0), out groundHitInfo, 1000); // for seafloor on offshore battles
					}
					// Touching anything not tagged runway while in this block crashes the plane.
					if(groundHitInfo.collider != null && !groundHitInfo.collider.gameObject.tag.Equals("runway")){
						crashPlane();
					} else {
				// End: Temporary measures 
				
					setGrounded(true);
					// Rests the plane groundHitDist above the hit point, less 0.1.
					var foundYForGround = groundHitInfo.point.y + groundHitDist - 0.1f;
	        		if (transform.position.y < foundYForGround || speed < takeoffspeed){
	        			var verticalDistance = (transform.position.y - foundYForGround);
	        			// A snap over 2 units, or under 0.1 including going up, makes the camera
	        			// follow at once.
	        			if(verticalDistance > 2){
	        				updateCameraImmediately = true;
	        			} else if(verticalDistance < 0.1f){
	        				updateCameraImmediately = true;
	        			}
		        		Vector3 groundPosition = transform.position;
		        		groundPosition.y = foundYForGround;
		        		transform.position = groundPosition;
					}
					
				// Measures to brake to a stop
				if (getThrottle() == 0 && speed > 0){
					if(brakeAutomatically){
					speed -= groundFriction * Time.fixedDeltaTime;
					}
				}
				
				var adjustment = Time.fixedDeltaTime * 2.5f;
				
				if (transform.rotation.eulerAngles.z != 0){
					// On the ground the bank is lerped to zero, and below slowspeed pitch also
					// goes to groundedRotation.
					transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(transform.eulerAngles.x,transform.eulerAngles.y,0), adjustment);
				}
				if(speed < slowspeed) {
					if (transform.rotation.eulerAngles.x != groundedRotation){
						transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(groundedRotation,transform.eulerAngles.y,transform.eulerAngles.z), adjustment);
					}
				}
					}
			}
			else { setGrounded(false); }
		}
		else {
			setGrounded(false);
		}
		// End grounded stuff
		
		// Easing for Throttle
		if(getThrottle() >= 0.25f){
			// Both branches are the same: throttle -1..1 maps to 0..maxSpeed, e.g. 0.5 gives 4500.
			desiredSpeed = ((getThrottle()+1)/2)*maxSpeed;
		} else {
			desiredSpeed = ((getThrottle()+1)/2)*maxSpeed;
		}
		
		var prevSpeed = speed;
		if(speed != desiredSpeed){
			var changeBy = throttleRate*Time.fixedDeltaTime;
			if(speed < desiredSpeed){
				if(grounded && getThrottle() < 0.5f){
					// On the ground with throttle under 0.5 acceleration is one fifth the normal
					// rate.
					speed = speed + changeBy * 0.2f;
				} else {
					speed = speed + changeBy;
				}
				if(speed > desiredSpeed){
					speed = desiredSpeed;
				}
				if(grounded){ if(landedAtAirport == 1 || landedAtAirport == 7){
					if(getThrottle() <= 0.9f){
						// do nothing
					} else if(!vtol){ if(speed < minimumAirspeed){ // vtol does another acceleration effect just further in.
						// Airports 1 and 7 give five extra steps of acceleration above 0.9
						// throttle until minimum airspeed.
						speed = speed + changeBy * 5;
					}
					}
				}}
			} else {
				if(!grounded){
					if(desiredSpeed < 0.2f){
						// In the air slowing is faster than speeding up: 2 times near zero
						// throttle, otherwise 1.5 times.
						speed = speed - changeBy * 2;
					} else {
					speed = speed - changeBy * 1.5f;
					}
				}
				else {
					speed = speed - changeBy * 1;
					if(landedAtAirport == 1 || landedAtAirport == 2 || landedAtAirport == 3 || landedAtAirport == 7){ // tower and albamar and verona and Gelnhausen
						// These airports brake six times the normal rate on the ground.
						speed = speed - changeBy * 5;
					}
				}
				// Speed is capped at the target so the easing never overshoots.
				if(speed < desiredSpeed){
					speed = desiredSpeed;
				}
			}			
		}
		
		// Takeoff help when the plane first reaches minimum airspeed
		if(settings.helpsOn){
		if(settings.helps.showTakeoff){
		// The hint fires only on the step where speed first crosses minimumAirspeed.
		if(prevSpeed < minimumAirspeed){
		if(speed >= minimumAirspeed){
			settings.helps.TakeoffHelp();
		}}}}
		// End takeoff help
		
		var lowestSpeed = minimumAirspeed;
		if(grounded){
			lowestSpeed = 0;
		}
		// In the air speed never drops below minimumAirspeed; on the ground it can reach zero.
		speed = Mathf.Clamp(speed, lowestSpeed, maxSpeed);
		
		if(leftExhaust != null){
		// Exhaust strength follows throttle, not real speed, so it reacts at once.
		var leftExhaustForce = desiredSpeed / maxSpeed * maxExhaustForce;
		Vector3 leftForce = leftExhaust.force;
		leftForce.z = leftExhaustForce;
		leftExhaust.force = leftForce;
		}
		if(rightExhaust != null){
		var rightExhaustForce = desiredSpeed / maxSpeed * maxExhaustForce;
		Vector3 rightForce = rightExhaust.force;
		rightForce.z = rightExhaustForce;
		rightExhaust.force = rightForce;
		}
		
		// Landing zones
		if(landedAtAirport == Game.destinationAirport){
			if(settings.distance){
				if(grounded){
				settings.distance.tooClose = true;
				} else {
				settings.distance.tooClose = false;
				}
			}
			if(settings.game.landed(speed, transform)){
				settings.helps.BumpSuccessfulLandings();
				// Reset after a landing so it is counted only once until the plane enters an
				// airport again.
				landedAtAirport=0;
			}
		}
		// End landing zones
		
		// Wind
		if(settings.stormEffect.windy){ // Wind
			if(!grounded){
				Physics.Raycast(transform.position, castDirection, out groundHitInfo, settings.stormEffect.windDistanceLerp);
				
				var howMuch = 0.1f;
			  
			  Vector3 windPosition = transform.position;
			  // Each axis is written in turn; wind is applied at a tenth of its value times
			  // windMultiplier.
			  windPosition.x = transform.position.x + settings.stormEffect.wind.x * Time.fixedDeltaTime * howMuch * windMultiplier;
			  transform.position = windPosition;
			  windPosition = transform.position;
			  windPosition.z = transform.position.z + settings.stormEffect.wind.z * Time.fixedDeltaTime * howMuch * windMultiplier;
			  transform.position = windPosition;
			  windPosition = transform.position;
			  windPosition.y = transform.position.y + settings.stormEffect.wind.y * Time.fixedDeltaTime * howMuch * windMultiplier;
			  transform.position = windPosition;
			  if(settings.stormEffect.doWindRot){
			  transform.Rotate(settings.stormEffect.windRot * Time.fixedDeltaTime * howMuch * windMultiplier);
			  }
			}
		}
		
		if(settings.helpsOn){ if(settings.helps.showDestinationDir){
			if(!grounded){
				if(destination != null){
					var direction = destination.transform.position - transform.position;
					var toRotation = Quaternion.LookRotation(direction);
					// Only heading is compared; a raw difference over 180 is taken the short way
					// round, for angles that straddle zero.
					var dRot = Mathf.Abs(transform.rotation.eulerAngles.y - toRotation.eulerAngles.y);
					if(dRot > 180){dRot = 360 - dRot;}
					
					if(dRot > 20){
						directionLinedUpStartTime = 0;
					} else {
						if(directionLinedUpStartTime == 0){
							directionLinedUpStartTime = Time.timeSinceLevelLoad;
						} else {
						// The hint appears after 8 seconds within 20 degrees of the destination
						// heading.
						if(Time.timeSinceLevelLoad - directionLinedUpStartTime > 8){
							settings.helps.FlyingSteady();
						}
						}
					}
				}
			}
		}}
		
		if(settings.soundOn){
			// Real speed weighs 0.35 and throttle 0.15, so pitchRaw is 0..0.5 and only the lower
			// half of each pitch range is used.
			var pitchRaw = (speed * 0.35f + desiredSpeed * 0.15f) / maxSpeed;
			if(smallProp){
				if(grounded){
				audioSource.pitch = Mathf.Lerp(0.75f,2.2f, pitchRaw);
				} else {
				audioSource.pitch = Mathf.Lerp(0.8f,2.2f, pitchRaw);
				}
			} else if(largeProp){
				audioSource.pitch = Mathf.Lerp(0.9f,1.3f, pitchRaw);
			} else if(smallJet){
				audioSource.pitch = Mathf.Lerp(0.8f,1.8f, pitchRaw);
			} else if(largeJet){
				audioSource.pitch = Mathf.Lerp(0.9f,1.3f, pitchRaw);
			}
		}
		}
	}
	
	// End physics engine
	// Airports and turrets for after the game engine update
	public virtual void OnTriggerEnter(Collider other) {	
		if (other.CompareTag("gearcontroller")) {
			// put gear back on
		if(gear != null){
			gear.SetActive(true);
		}
		} else if (other.CompareTag("airport")) {
			
			var airportName = other.gameObject.transform.parent.name;
			// Checks run 1 to 10 in order, so a name ending in "10" ends in 0 and reaches only the
			// last test.
			if(airportName.EndsWith("1")){
				landedAtAirport=1;
			} else	if(airportName.EndsWith("2")){
				landedAtAirport=2;
			} else	if(airportName.EndsWith("3")){
				landedAtAirport=3;
			} else	if(airportName.EndsWith("4")){
				landedAtAirport=4;
			} else  if(airportName.EndsWith("5")){
				landedAtAirport=5;
			} else	if(airportName.EndsWith("6")){
				landedAtAirport=6;
			} else	if(airportName.EndsWith("7")){
				landedAtAirport=7;
			} else	if(airportName.EndsWith("8")){
				landedAtAirport=8;
			} else	if(airportName.EndsWith("9")){
				landedAtAirport=9;
			} else	if(airportName.EndsWith("10")){
				landedAtAirport=10;
			}
			
		} else if (other.CompareTag("helps")) {

			autoLandZone = other.gameObject;
			settings.helps.EnterTriggered(other.gameObject);

		}
		else {
			// Any trigger without a known tag counts as a crash.
			crashPlane();
		}
  	} 
  	
	// Death, there is the explosion that has to be taken away if accidentally fired
	public virtual void crashPlane() {
		crashed = true;
		settings.Crash();
		
		// The plane is hidden first; the explosions are positioned where it was.
		gameObject.SetActive(false);
		var expl = explosion;
		expl.transform.position = transform.position;
		expl.SetActive(true);
		if(settings.soundOn){
			var clip = settings.explosionAudioClip;
			// A new object carries the sound because this one is now inactive.
			var newEx = new GameObject();
			newEx.transform.position = transform.position;
			AudioSource explosionAudio = (AudioSource) newEx.AddComponent(typeof(AudioSource));
			explosionAudio.clip = clip;
			explosionAudio.loop = false;
			explosionAudio.playOnAwake = true;
			explosionAudio.volume = 1;
			// Big explosions keep normal pitch, others are higher, and a blimp is lowest.
			if(expl.name.StartsWith("BigExplosion")){
				explosionAudio.pitch = 1.0f;
			} else {
				explosionAudio.pitch = 1.3f;
			}
			if(blimp){
				explosionAudio.pitch = 0.7f;
			}
			explosionAudio.rolloffMode = AudioRolloffMode.Linear;
			explosionAudio.enabled = false; explosionAudio.enabled = true;
		}
		if(explosion2){
			var expl2 = explosion2;
			expl2.transform.position = transform.position;
			expl2.SetActive(true);
		}
	}
	
	// When the player is leaving something
	public virtual void OnTriggerExit(Collider other) {
		if (other.CompareTag("gearcontroller")) {
			// take the gear off
			if(speed > 0){
			if(gear != null){
				gear.SetActive(false);
			}
			}
		} else if (other.CompareTag("airport")) {
				
				landedAtAirport = 0;
		}
		
		else if (other.CompareTag("helps")) {

			autoLandZone = null;
			settings.helps.ExitTriggered(other.gameObject);

		}
  	} 
  	
  	public virtual void setGrounded(bool newGrounded) {
  		if(grounded != newGrounded){
  		grounded = newGrounded;
  		// tookOff is set once when leaving the ground near minimum airspeed, allowing a climb from
  		// then on.
  		if(!tookOff){if(!grounded){if(speed >= minimumAirspeed - 1){
  			tookOff = true;
  		}}}
  		
  		if(settings.distance){
  			if(grounded){ if(landedAtAirport == Game.destinationAirport){
  				settings.distance.tooClose = true;
  			} else {
  				settings.distance.tooClose = false;
  			}} else {
  				settings.distance.tooClose = false;
  			}
		}
  		if(settings.helpsOn){ if(settings.helps.showDestinationDir){
  			if(!grounded){
		  	settings.helps.DirHelp();
		  	}
  		}}
		// Help zones are closed on landing and reopened on takeoff.
		if(autoLandZone){
		if(grounded){
			settings.helps.ExitTriggered(autoLandZone);
		} else {
			settings.helps.EnterTriggered(autoLandZone);
		}
		}
		
		// Play crash land sound once
		if(settings.soundOn){ if(grounded){ if(playLandingSound){
			// Plays on every touchdown when enabled.
			audioSource.PlayOneShot(settings.landingAudioClip);
		}}}
  		}
	}
}
