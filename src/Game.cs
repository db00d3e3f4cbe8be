/*
 * Runs the end of a flight mission. landed is polled with the plane's speed, and once the plane
 * has stayed slow for a wait period, it pays the mission reward into the coin total and saves it.
 * It also records where the plane stopped, freezes time and shows the success panel. After that, a
 * tap on the alert OK button unfreezes time and returns to the mission menu. AutoLand instead
 * places the plane at the destination's finish point, cuts the reward and sets a longer wait.
 * Mission values are static, so they survive scene loads.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Game : MonoBehaviour
{
    private  bool alwaysTrue = true;

    [System.NonSerialized]
    public static int takeoffAirport = 8; // Airport0 = each as numbered
    [System.NonSerialized]
    public static int destinationAirport= 1; // Airport0 = each as numbered
    [System.NonSerialized]
    public static int missionReward = 100;
    [System.NonSerialized]
    public static bool lastPlaneLocation = false;
    [System.NonSerialized]
    public static Vector3 lastPlanePosition;
    [System.NonSerialized]
    public static Quaternion lastPlaneRotation;
    [System.NonSerialized]
    public static int lastAirport; // Airport0 = each as numbered
	
	[System.NonSerialized]
	public static bool firstTimeLoading = true;
	
    public float landingWaitEndTime = 0; 
    public GameObject missionSuccess;
    public UILabel rewardLabel;
    public GameObject dials;
    public GameObject alert;
    public GUITexture alertOkButton;
    public GUIText alertRewardText;
    public Settings settings;
    public float autoLandRewardModifier = 0.5F; // reward fraction when auto landing, as opposed to landing at the airport

    private bool done;
	
	virtual public void Setup()
	{
		if(firstTimeLoading) //cant do this in start, or it runs more than once
		{
			firstTimeLoading = false;
			runOnce();
		}
	}

    virtual public void runOnce(){}
    
    virtual public void  Update (){
        if(done)
        {
    		foreach (Touch touch in Input.touches)
    		{
                Vector2 coords = touch.position;
    		
    			if (touch.phase == TouchPhase.Ended)
    			{
    				if (alertOkButton.HitTest(coords))
    				{
                        // landed froze time, so timeScale is reset to 1 before leaving; it is
                        // global and would otherwise carry the freeze into the menu.
                        Resources.UnloadUnusedAssets();
                        Time.timeScale = 1.0F;
                        Application.LoadLevel("MenuMissionSelect");
    				}
    			}
    		}
			
        }
    }

    virtual public void  AutoLand (){
        // A non-zero end time means landed waits until six seconds from now instead of starting
        // its own three-second timer. The reward is truncated, so 100 * 0.5 gives 50 and 3 * 0.5
        // gives 1.
        landingWaitEndTime = Time.timeSinceLevelLoad + 6; 
        missionReward = (int)(missionReward * autoLandRewardModifier);
        PlaneMovement planeMovement = (PlaneMovement)(settings.target.GetComponent(typeof(PlaneMovement)));
        GameObject airport = GameObject.Find("Airport" + destinationAirport + "FinishPoint");
        settings.target.transform.position = airport.transform.position;
        // Euler angles are replaced one axis at a time, re-reading the rotation each step: z and y
        // come from the airport, then x comes from the plane's grounded pitch.
        float tmp = airport.transform.rotation.eulerAngles.z;
        Quaternion quart = settings.target.transform.rotation;
        Vector3 vect3 = quart.eulerAngles;
        vect3.z = tmp;
        quart.eulerAngles = vect3;
        settings.target.transform.rotation = quart;
        tmp = airport.transform.rotation.eulerAngles.y;
        quart = settings.target.transform.rotation;
        vect3 = quart.eulerAngles;
        vect3.y = tmp;
        quart.eulerAngles = vect3;
        settings.target.transform.rotation = quart;
        tmp = planeMovement.groundedRotation;
        quart = settings.target.transform.rotation;
        vect3 = quart.eulerAngles;
        vect3.x = tmp;
        quart.eulerAngles = vect3;
        settings.target.transform.rotation = quart;
        planeMovement.Stop();
        settings.PokeScripts();
        // Steps through camera modes until index 1, the outside view, is current.
        while(settings.cameraIndex != 1)
            settings.ChangeCamera(false); //Go to outside camera mode
    }

    /// <summary>
    /// Returns true once the speed has stayed at 1 or below until landingWaitEndTime; any faster
    /// frame clears the timer. A first slow frame at t=10 sets the end to 13. Payout happens only
    /// while missionReward is positive and then zeroes it, so later true results pay nothing.
    /// </summary>
    virtual public bool  landed ( float speed ,   Transform plane){
    if(speed > 1) //landed and moving
    {
        landingWaitEndTime = 0;
    }else
    {
        if(landingWaitEndTime == 0) landingWaitEndTime = Time.timeSinceLevelLoad + 3;
    if(Time.timeSinceLevelLoad>=landingWaitEndTime) 
    {
    
    if(missionReward > 0)
    {
    
	Locks.coins += missionReward;
	// Coins are written to PlayerPrefs only when the total is positive.
	if(Locks.coins > 0)
	{
	    PlayerPrefs.SetInt("coins", Locks.coins);
	    PlayerPrefs.Save();
	}
	
	// Without a plane, the stop position and airport are not recorded, and lastPlaneLocation keeps
	// its earlier value.
	if(plane)
	{
	   lastAirport = destinationAirport;
	   lastPlanePosition = plane.position;
	   lastPlaneRotation = plane.localRotation;
	   lastPlaneLocation = true;
	}
	
        // Freezing time halts the flight behind the success panel; done makes Update start
        // watching the OK button.
        Time.timeScale = 0.0F;
        dials.SetActive(false);
        missionSuccess.SetActive(true);
    
	rewardLabel.text = "Points: " + missionReward;
        missionReward = 0;
        done = true;
    }
    return true;
    }
    
    
    }
       return false;
    }
    
    /// <summary>
    /// Same exit as the OK tap in Update: unload unused assets, unfreeze time, load the mission
    /// menu.
    /// </summary>
    virtual public void  GameDone (){
        Resources.UnloadUnusedAssets();
        Time.timeScale = 1.0F;
        Application.LoadLevel("MenuMissionSelect");
    }
    virtual public void Main() {}
}
