using UnityEngine;
using System;

/// <summary>
/// Menu tile for one plane or one pack; a touch released over it opens the mission menu, an unlock
/// pop-up or a rating pop-up.
/// </summary>
[Serializable]
public class PlaneSelected : MonoBehaviour {
	
	public int planeIndex;
	public bool acceptInput=true;
	public Color origColor;
	public static Color selectedColor = new Color (0.567f, 0.567f, 0.55f, 0.56f);
	
	
	public Locks locks;
	
	public GUITexture lockGameObject; //pre-made, just set it active
	public UnlockAlertScript alertBox; //pre-made gameobject
	
	public MenuPlaneSelect menuPlaneSelect;
	
	public BackButton backButton;
	
	private bool selected;
	
	// will be set by main planes menu script
	public bool pack=false;
	public int packIndex=-1;
	
	private bool alwaysTrue=true;
	
	
	// Use this for initialization
	public virtual void Start () {
		
		locks=GameObject.Find("Locks").GetComponent(typeof(Locks)) as Locks;
		acceptInput=true;
		
		origColor=guiTexture.color;
		
		if(!pack){
			// if it's not locked, then - don't display.
			if(locks.IsLocked(planeIndex)){
				// The lock image is picked by the plane's lock status, which indexes the lock
				// prefabs held by the menu script.
				GUITexture prefab = menuPlaneSelect.locks[this.locks.planeLockStatus[planeIndex]];
				lockGameObject = Instantiate(prefab,new Vector3(0,0,8), Quaternion.identity) as GUITexture;
				lockGameObject.gameObject.SetActive(true);
				lockGameObject.pixelInset = prefab.pixelInset;
				
				// Negative padding pushes the lock a sixth of its width past the tile's top-right
				// corner; the Y padding also uses width, so it is offset by a square amount.
				float paddingX=-lockGameObject.pixelInset.width/6;
				float paddingY=-lockGameObject.pixelInset.width/6;
				
				float x = guiTexture.pixelInset.xMax-lockGameObject.pixelInset.width - paddingX;
				Rect inset = lockGameObject.pixelInset;
				inset.x = x;
				lockGameObject.pixelInset = inset;
				float y = guiTexture.pixelInset.yMax-lockGameObject.pixelInset.height - paddingY;
				inset = lockGameObject.pixelInset;
				inset.y = y;
				lockGameObject.pixelInset = inset;
			}
		}
		
	}
	
	public virtual void OnDisable(){
		selected=false;
	}
	
	public virtual void SetAcceptInput(bool accept){
		acceptInput = accept;
		backButton.SetAcceptInput(accept);
	}
	
	/// <summary>
	/// Input is blocked for as long as the pop-up is active, and the back button follows the same
	/// state.
	/// </summary>
	public virtual void  Update (){
		
		//rateAlert should appear only once, when the plane 101 is first loaded
		//check rateAlert, hide popups and don't clickthrough, if the rateAlert appeared
		if (acceptInput && alertBox.gameObject.activeSelf) {
			// Turning input off here keeps a touch that closes the pop-up from also passing
			// through to the tile.
			SetAcceptInput (false);
		}
	
		if (!acceptInput && !alertBox.gameObject.activeSelf) {
			SetAcceptInput (true);
		}
	
		if (!acceptInput)
		return;
	
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Ended) {
	
				if (guiTexture.HitTest (touch.position)) {
					
					if (!pack) {
						// ShouldShowRateAlert always returns false here, so this branch runs only
						// in subclasses that override it.
						if (ShouldShowRateAlert (planeIndex)) {
							// The rate flag is stored in memory and in PlayerPrefs so that it
							// survives a restart.
							Locks.rateAlertShown = 1;
							PlayerPrefs.SetInt ("rate_shown", 1);
							PlayerPrefs.Save ();
							Settings.planeIndex = planeIndex;
							alertBox.planeIndex = -1; //so the prefabManager won't replace the pack preview prefab, if the player will watch a new video
							alertBox.packIndex = -1; //so the prefabManager won't replace the pack preview prefab, if the player will watch a new video
							alertBox.rateAlert = true;
							alertBox.Setup ();
							alertBox.planeSelected = this;
							alertBox.gameObject.SetActive (true);
						} else if (!locks.IsLocked (planeIndex)) {
							Settings.planeIndex = planeIndex;
							Application.LoadLevel ("MenuMissionSelect");
						} else { //show an unlock alert)
							Settings.planeIndex = planeIndex;
							alertBox.planeIndex = planeIndex;
							alertBox.packIndex = -1; //so the prefabManager won't replace the pack preview prefab, if the player will watch a new video
							alertBox.Setup ();
							alertBox.planeSelected = this;
							alertBox.gameObject.SetActive (true);
						}
					} else { //else display the alert
						alertBox.planeIndex = -1; //so the prefabManager won't replace the single preview prefab, if the player will watch a new video
						alertBox.packIndex = packIndex;
						alertBox.Setup ();
						alertBox.planeSelected = this;
						alertBox.gameObject.SetActive (true);
					}
				}
			}
		}
	
		//also check whether we need to be darker or not
		bool anyIsDown = false;
		// While a touch is down or moving over the tile it is darkened; once released the tile
		// stays darkened through the selected flag until the pop-up closes or the object is
		// disabled.
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
				if (guiTexture.HitTest (touch.position)) {
					guiTexture.color = selectedColor;
					anyIsDown = true;
				}
			}
		}
		if (!anyIsDown && !selected) {
			guiTexture.color = origColor;
		}
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Ended) {
				
				if (guiTexture.HitTest (touch.position)) {
						guiTexture.color = selectedColor;
					selected = true;
				}
			} 
		}
	}
	
	
	


	/// <summary>
	/// Packs never create a lock image, so only single planes have one to hide.
	/// </summary>
	public virtual void ClearLock(){
		if (!pack) {
			if (lockGameObject)
				lockGameObject.enabled = false;
		}
	}

	
	/// <summary>
	/// The base tile never shows the rating pop-up; subclasses decide per plane.
	/// </summary>
	public virtual bool ShouldShowRateAlert(int planeIndex) {
		return false;
	}
	
	public virtual void OnAlertClose(){
		selected = false;
	}
	
	public virtual void Main(){}
}
