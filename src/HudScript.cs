/*
 * Start converts the object's normalized screen position into pixels and adds it to the texture's
 * pixel inset. It then zeroes the transform's x and y, so the GUITexture is placed by its pixel
 * inset alone.
 */
using System;
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(UnityEngine.GUITexture))]
public class HudScript : MonoBehaviour
{
 	
 	private GUITexture gui;
 	private Rect defaultRect;
 	private Vector2 guiCenter;
 
 	virtual public void  Start (){

 		gui = ((GUITexture)(GetComponent(typeof(GUITexture))));
 		
 	defaultRect = gui.pixelInset;
 	// Position x 0.5 on a 1024-wide screen with inset x -32 gives 512 - 32 = 480.
 	defaultRect.x = defaultRect.x + transform.position.x * Screen.width;
 	defaultRect.y = defaultRect.y + transform.position.y * Screen.height;
 
 	Vector3 pos = transform.position;
 	// Zeroing x and y keeps the screen offset, now in the inset, from being applied twice.
 	pos.x = 0;
 	pos.y = 0;
 	transform.position = pos;
 
 	guiCenter.x = defaultRect.x;
 	guiCenter.y = defaultRect.y;
 	Rect inset = gui.pixelInset;
 	inset.x = guiCenter.x;
	inset.y = guiCenter.y;
 	gui.pixelInset = inset;
 
 }

 	virtual public void  Disable (){
		gameObject.SetActive(false);
 	}
 	virtual public void  Update (){
 	}
 	virtual public void Main() {}
}
