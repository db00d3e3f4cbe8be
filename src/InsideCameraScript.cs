/*
 * Places a cockpit-style camera on the settings target each LateUpdate. It sits one unit behind
 * the target along the target's forward and matches the target's rotation. Its height is the
 * target's height plus a third of the follow camera's height plus heightOffset. OnEnable copies
 * the height from the follow camera's PlaneFollow. With settings.useSkyboxCamera, a skybox camera
 * is switched on and off with this one and copied each frame.
 */
using System;
using UnityEngine;

[System.Serializable]
public class InsideCameraScript : MonoBehaviour
{
 	public Camera followCamera;
 	public Settings settings;
 	private  float distance = 0.0F;
 	private  float height = 0.0F;
	public float heightOffset = 6;
	
	public Camera skyboxCamera;

 	virtual public void  Start (){
        // With depth-only clearing, this camera draws over what an earlier-rendered camera, such
        // as the skybox camera, left in the buffer.
        if(settings.useSkyboxCamera) //Use camera with mono platform shaders
            camera.clearFlags = CameraClearFlags.Depth;
    }
 
 	/// <summary>
 	/// LateUpdate runs after Update, so the target's pose for this frame is already set.
 	/// </summary>
 	virtual public void  LateUpdate (){
 		//set the target object to follow
 		if (!settings.target) return;
 
 		//calculate current rotation angles
 		float wantedRotationAngleX = settings.target.eulerAngles.x;
 		float wantedRotationAngleZ = settings.target.eulerAngles.z;
 		float wantedRotationAngleY = settings.target.eulerAngles.y;
 		// Height 9, target y 100 and heightOffset 6 give a camera y of 100 + 3 + 6 = 109.
 		float wantedHeight = settings.target.position.y + height/3;
 
		float currentRotationAngleX = transform.eulerAngles.x;
		float currentRotationAngleZ = transform.eulerAngles.z;
		float currentRotationAngleY = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

        // The angles read above are overwritten with the target's own, so the camera snaps to the
        // target with no smoothing.
        currentRotationAngleX = settings.target.eulerAngles.x;
		currentRotationAngleZ = settings.target.eulerAngles.z;
		currentRotationAngleY = wantedRotationAngleY;
		currentHeight = wantedHeight;

 		//convert the angle into a rotation
 		var currentRotation = Quaternion.Euler (currentRotationAngleX, currentRotationAngleY, currentRotationAngleZ);
 
 		//set the position anf the rotation
 		transform.position = settings.target.position;
 		// Subtracting the rotated forward vector puts the camera one unit behind the target before
 		// its height is replaced.
 		transform.position = transform.position - currentRotation * Vector3.forward;

		float tmp = currentHeight + heightOffset;
		Vector3 vect3 = transform.position;
		vect3.y = tmp;
		transform.position = vect3;

		transform.rotation = settings.target.rotation;
        
        if(settings.useSkyboxCamera)
        {
            skyboxCamera.transform.position = transform.position;
            skyboxCamera.transform.rotation = transform.rotation;
        }
 	}
 

 	virtual public void  OnEnable (){
 		// PlaneFollow must be on followCamera, since its height is read right away.
 		PlaneFollow pf = ((PlaneFollow)(followCamera.GetComponent("PlaneFollow")));
 		height = pf.height;
 		distance = pf.distance;
        if(settings.useSkyboxCamera)
        	skyboxCamera.gameObject.SetActive(true);
 	}

 	virtual public void  OnDisable (){
        if(settings.useSkyboxCamera)
        	skyboxCamera.gameObject.SetActive(false);
 	}
 	virtual public void Main() {}
}
