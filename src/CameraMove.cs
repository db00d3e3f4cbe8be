/*
 * Each frame, shifts this object along its local x and z by the two input axes.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CameraMove : MonoBehaviour
{
	virtual public void  Update (){
        transform.Translate(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
	}
	virtual public void Main() {}
}
