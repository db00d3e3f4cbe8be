using UnityEngine;

[System.Serializable]
public class MissionScript : MonoBehaviour  {
public GameObject destination;	//destination object
private GameObject plane;			//player object
public Settings settings;			//global game settings object
public bool outlinedIndicator = false;	//use a wireframe direction indicator
public bool on = false;					//turn on/off the indicator

	public MissionScript () {
		}
		
	/// <summary>
	/// Plane stays null until this is called, and Update draws nothing until then.
	/// </summary>
	public void SwitchPlane() {
		plane = settings.target.gameObject;
	}
		
	public void Start () {
		
		// A destination number of zero or less keeps whatever destination was assigned in the
		// inspector.
		if(Game.destinationAirport > 0)
			destination = GameObject.Find("Airport"+Game.destinationAirport+"SafeLandingZone");
		
		Behaviour compass = GetComponent("UITexture") as Behaviour;
		
		// On tablets the outlined flag turns the indicator off; on other devices it turns it on,
		// so the same flag has opposite meaning by device.
		if(Locks.device == Device.iPad || Locks.device == Device.AndroidTablet) {
			if(outlinedIndicator) {
				compass.enabled = false;
				on = false;
				}
			else {
				compass.enabled = true;
				on = true;
				}
			}
		
		else if(outlinedIndicator) {
			on = true;
			compass.enabled = true;
			}
		
		else {
			on = false;
			compass.enabled = false;
			}
	
	}//end first
	
	public void Update () {
	
		if(on && plane != null && destination != null) {
			//find the rotation of the plane.  Because we're dealing with a 2d, one dimensional, element, only 360 degrees of all possible answers.
			//find it and apply to our target.
		
			Vector3 heading = plane.transform.position - destination.transform.position;
		
			float bearing = -Quaternion.LookRotation(heading).eulerAngles.y;
		
			Quaternion rotation = transform.localRotation;
			Vector3 angles = rotation.eulerAngles;
			angles.z = bearing;
			rotation.eulerAngles = angles;
			transform.localRotation = rotation;
			}
		}
	}
