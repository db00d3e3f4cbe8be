/*
 * Acts as one touchable environment tile in a menu, and Setup must run before Update because it
 * looks up the Locks object. On Setup, if this environment index is locked, it clones a lock badge
 * sized from the screen and pins it to the tile's top-right corner. A finished touch on the tile
 * stores the environment in PlayerPrefs. It then either loads the plane-select scene or, when
 * locked, hands itself to the unlock alert and disables the other menu buttons. OnAlertClose turns
 * the buttons back on and hides the badge once the environment is unlocked.
 */
using System;
using UnityEngine;

[System.Serializable]
public class EnvironmentSelect : MonoBehaviour
{
    public string environment;
    public int environmentIndex;
	private  Locks locks;
    public GUITexture[] lockGUITextures;
    public GUITexture lockGameObject;
	public UnlockAlertScript alertBox;
    public MenuEnvironment menuEnvironment;

    public bool acceptInput = true;

    public BackButton backButton;

    private float factor = 1;

    virtual public void Setup()
    {
        locks = (Locks)(GameObject.Find("Locks").GetComponent(typeof(Locks)));
        // factor is a tenth of the mean screen side; 1280x720 gives (720 + 1280) / 2 * 0.1 = 100
        // pixels.
        factor = Screen.height + Screen.width;
        factor /= 2;
        factor *= 0.1F;
        
        acceptInput = true;

        if(locks.IsEnvLocked(environmentIndex))
        {
            lockGameObject = GetLock();
            // The badge is factor*0.8 square and shifted by a sixth of that size. With factor 100
            // it is 80 px square and overhangs the tile's right and top edges by about 13.3 px.
            float offset = factor*.8F/6;
            lockGameObject.pixelInset = new Rect(guiTexture.pixelInset.x + guiTexture.pixelInset.width - factor*0.8F + offset, guiTexture.pixelInset.yMax-factor*0.8F + offset, factor*0.8F, factor*0.8F );
        }
    }

    virtual public void SetAcceptInput(bool accept)
    {
        acceptInput = accept;
        backButton.SetAcceptInput(accept);
    }

    private  bool alwaysTrue = true;

    virtual public void Update()
    {
        // No touch is handled while input is off or the alert is showing, so the tile cannot act
        // behind the alert.
        if(!acceptInput || alertBox.gameObject.activeSelf) return;
	    //iterate through each touch

		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Ended)
			{
				if (guiTexture.HitTest(touch.position))
				{
					if(!locks.IsEnvLocked(environmentIndex))
					{
                        PlayerPrefs.SetString("optionenvironment",environment);
						Application.LoadLevel("MenuPlaneSelect");
					} else
					{
                        // The choice is stored even when locked, and the alert receives this tile
                        // and index before its Setup and activation.
                        PlayerPrefs.SetString("optionenvironment",environment);
						alertBox.environmentIndex = environmentIndex;
						alertBox.environmentSelect = this;
						alertBox.Setup();
						alertBox.gameObject.SetActive(true);
                        menuEnvironment.enableButtons(false);
					}
				}
			}
			
		}
        
    }
       
    virtual public void  ClearLock (){
        if(lockGameObject) lockGameObject.enabled = false;
    }

    virtual public void  OnAlertClose (){
        if(!locks.IsEnvLocked(environmentIndex))
    		ClearLock();

        menuEnvironment.enableButtons(true);
    }
    
    virtual public GUITexture  GetLock (){
        GUITexture lockObj = null;

		// envLockStatus selects which lock image to clone, so its value here must be a valid index
		// into lockGUITextures.
		lockObj = lockGUITextures[locks.envLockStatus[environmentIndex]];

        GUITexture lockGameObject = ((GUITexture)(Instantiate(lockObj, new Vector3(0, 0, 8), Quaternion.identity)));
        lockGameObject.gameObject.SetActive(true);
        lockGameObject.pixelInset = lockObj.pixelInset;
        
        return lockGameObject;
    }

    virtual public void Main() {}
}
