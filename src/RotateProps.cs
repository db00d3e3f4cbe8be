/*
 * Logs the speed field every frame and holds the object's X rotation at 120 degrees.
 */
using UnityEngine;

[System.Serializable]
public class RotateProps : MonoBehaviour {
	
	private float speed;

	// Update is called once per frame
	public virtual void  Update (){
		print ("SPEED: "+speed);
		Vector3 angles = transform.eulerAngles;
		angles.x = 120;
		transform.eulerAngles = angles;
	}
	
	public virtual void Main(){}
}
