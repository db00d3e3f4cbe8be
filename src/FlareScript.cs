/*
 * Each frame, keeps this flare a fifth of the way from the tracked plane toward its parent;
 * SwitchPlane retargets it to the settings' current target.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FlareScript : MonoBehaviour
{
 	public Settings settings;
	public Transform plane;
	virtual public void  Update (){
	if(gameObject.activeInHierarchy && plane)
		transform.position = Vector3.Lerp(plane.position, transform.parent.position, 0.2F);
	}
	
	virtual public void  SwitchPlane (){
	plane = settings.target;
	}
	virtual public void Main() {}
}
