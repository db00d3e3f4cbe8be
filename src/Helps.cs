/*
 * Manages in-flight tutorial tips and the auto-land offer. Start reads options and saved tip flags
 * from PlayerPrefs, places the tip images by screen size and shows only the destination airport's
 * stop tip. TakeoffHelp, DirHelp and FlyingSteady are successive progress steps: each hides and
 * persists the earlier tips and may reveal the next. Entering the destination's auto-land zone
 * pauses the game and offers Yes or No, and Yes calls Game.AutoLand. SwitchPlane must set
 * destination before the triggers can match it.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Helps : MonoBehaviour
{
    private  bool alwaysTrue = true;

    public Settings settings;
    public GameObject destination;
    public Alert alert;
    public bool acceptInput = true;
    public Game game;
    public bool alertUp = false;
    public GUITexture buttonYes;
    public GUITexture buttonNo;
    public Pause pause;

    public GameObject[] stopTips;
    public bool showStopTips = true;
    public GUITexture tipAccelerator;
    public GUITexture tipJoystick;
    public GUITexture tipDirection;

    public bool showAccel = true;
    public bool showTakeoff = true;
    public bool showDestinationDir = true;

    private bool joystickDifferent = false;
    
    virtual public void  Start (){
            
                bool helpsOn = false;
                string joystick = PlayerPrefs.GetString("optionjoystick","normal");
                // Any joystick option other than normal blocks the joystick tip in TakeoffHelp.
                if(joystick != "normal")
                    joystickDifferent = true;
    		    string helps = PlayerPrefs.GetString("optionhelps");
    		    // Only the exact value off disables tips; an unset option reads as an empty string
    		    // and counts as on.
    		    if( helps == "off")
    		        helpsOn = false;
    		    else
    		        helpsOn = true;
    		
    		alertUp = false;
            acceptInput = true;
            
            
            if(!helpsOn)
            {
                showStopTips = false;
                showAccel = false;
                showTakeoff = false;
                showDestinationDir = false;
            } else
            {
                showStopTips = true;
                // Each tip flag is stored as the text true or false and defaults to true, so a tip
                // stays wanted until a later step writes false.
                showAccel = PlayerPrefs.GetString("tips_showAccel","true") == "true";
                showTakeoff = PlayerPrefs.GetString("tips_showTakeoff","true") == "true";
                showDestinationDir = PlayerPrefs.GetString("tips_showDestinationDir","true") == "true";
            }
            
            tipAccelerator.gameObject.SetActive(showAccel);
            // The joystick and direction tips start hidden; TakeoffHelp and DirHelp reveal them.
            tipJoystick.gameObject.SetActive(false);
            tipDirection.gameObject.SetActive(false);
            
            
            // This runs before the stop-tip loop, so a player past three landings has showStopTips
            // cleared in time and sees no stop tip.
            CheckSuccessfulLandings();

            // Tips are squares sized from screen height and placed by screen fractions; at
            // 1280x720 the accelerator tip is 144 px square at (192, 144).
            tipAccelerator.pixelInset = new Rect(Screen.width * 0.15F, Screen.height * 0.2F, Screen.height * 0.2F,  Screen.height * 0.2F);
            tipJoystick.pixelInset = new Rect(Screen.width * 0.7F, Screen.height * 0.2F, Screen.height * 0.2F,  Screen.height * 0.2F);

            tipDirection.pixelInset = new Rect(Screen.width * 0.15F, Screen.height * 0.57F, Screen.height * 0.2F,  Screen.height * 0.2F);
            
            // Android phones get larger tips, a third of the screen height, set lower on screen.
            if(Locks.device == Device.AndroidPhone)
            {
                tipAccelerator.pixelInset = new Rect(Screen.width * 0.15F, Screen.height * 0.1F, Screen.height * 0.33F,  Screen.height * 0.33F);
                tipJoystick.pixelInset    = new Rect(Screen.width * 0.6F,  Screen.height * 0.1F, Screen.height * 0.33F,  Screen.height * 0.33F);
                
                tipDirection.pixelInset   = new Rect(Screen.width * 0.1F, Screen.height * 0.42F, Screen.height * 0.33F,  Screen.height * 0.33F);
            }

            // stopTips is indexed by airport number. The else belongs to the inner if, so null
            // entries are skipped and every other entry is hidden unless it is the destination.
            for(int i=0;i<stopTips.Length;i++)
            {
                if(stopTips[i])
                if(showStopTips && i == Game.destinationAirport)
                {
                        stopTips[i].SetActive(true);
                } else
                {
                        stopTips[i].SetActive(false);
                }           
            }
    }

            //Sets destination when target plane has been switched
            virtual public void  SwitchPlane (){
                // The zone is found by name, so destination 3 looks up Airport3AutoLandZone; a
                // missing object leaves destination null.
                destination = GameObject.Find("Airport" + Game.destinationAirport + "AutoLandZone");
            }
            
            virtual public void ExitTriggered(GameObject gameObject)
            {
                // Leaving the zone while the offer is open withdraws it.
                if (alertUp && gameObject == destination) CloseAutoLand();
            }
            
            // Entering the destination's auto-land zone offers to land automatically; the game
            // pauses without the pause buttons until Yes or No.
            virtual public void EnterTriggered(GameObject gameObject)
            {
                if (alertUp || gameObject != destination) return;
                alertUp = true;
                alert.gameObject.SetActive(true);
                buttonYes.gameObject.SetActive(true);
                buttonNo.gameObject.SetActive(true);
                pause.SetPause(true, false);
            }

            // Yes, No, or leaving the zone close the offer and resume the game.
            virtual public void CloseAutoLand()
            {
                alertUp = false;
                alert.gameObject.SetActive(false);
                buttonYes.gameObject.SetActive(false);
                buttonNo.gameObject.SetActive(false);
                pause.SetPause(false, false);
            }

            virtual public void Update()
            {
                // Only while the offer is up, the first finished touch on Yes or No handles it and
                // ends this frame's scan; touches elsewhere are ignored.
                if (!alertUp) return;
                foreach (Touch touch in Input.touches)
                {
                    if (touch.phase != TouchPhase.Ended) continue;
                    bool yes = buttonYes.HitTest(touch.position);
                    if (!yes && !buttonNo.HitTest(touch.position)) continue;
                    // The offer is closed and the game unpaused before AutoLand moves the plane.
                    CloseAutoLand();
                    if (yes) game.AutoLand();
                    return;
                }
            }
            virtual public void  BumpSuccessfulLandings (){
                // Function called to increment the count of successful landings. Once we have enough landings
                // stop the helps from appearing.
                int successfulLandings = PlayerPrefs.GetInt("tips_successfulLandings",0);
                // The count is capped at 100, then rechecked at once so tips can switch off during
                // the same flight.
                if(successfulLandings < 100 )
                    successfulLandings = successfulLandings + 1;
    
                PlayerPrefs.SetInt("tips_successfulLandings",successfulLandings);
                
                CheckSuccessfulLandings();
            }


    virtual public void  CheckSuccessfulLandings (){
                int successfulLandings = PlayerPrefs.GetInt("tips_successfulLandings",0);
                
                // From the fourth landing, optionhelps is saved as off, so the next Start disables
                // every tip. Clearing settings.helpsOn also stops TakeoffHelp and DirHelp from
                // showing new tips now.
                if( successfulLandings > 3 )
                {
                    showStopTips = false;
                    
                    PlayerPrefs.SetString("optionhelps","off");
                    settings.helpsOn = false; //hack for not showing dir tips
    
                }
            }





            /// <summary>
            /// Takeoff step: the accelerator tip is retired permanently. The joystick tip then
            /// appears only if tips are on, it is still wanted and the joystick option is normal.
            /// </summary>
            virtual public void  TakeoffHelp (){
                if(showAccel)
                {
                    showAccel = false;
                    tipAccelerator.gameObject.SetActive(false);
                    PlayerPrefs.SetString("tips_showAccel","false");
                }
                
                // settings.helpsOn gates only showing the next tip; retiring the earlier tip above
                // happens regardless.
                if(!settings.helpsOn) 
        			return;
        		    
                if(showTakeoff  && !joystickDifferent) tipJoystick.gameObject.SetActive(true);
            }

            /// <summary>
            /// Direction step: retires the accelerator and joystick tips, then shows the direction
            /// tip when settings.helpsOn and its flag allow.
            /// </summary>
            virtual public void  DirHelp (){  
                if(showAccel)
                {
                    showAccel = false;
                    tipAccelerator.gameObject.SetActive(false);
                    PlayerPrefs.SetString("tips_showAccel","false");
                }
                  
                if(showTakeoff)
                {
                    showTakeoff = false;
                    tipJoystick.gameObject.SetActive(false);
                    PlayerPrefs.SetString("tips_showTakeoff","false");
                }
                
                if(!settings.helpsOn) 
        			return;
                if(showDestinationDir) tipDirection.gameObject.SetActive(true);
            }

            /// <summary>
            /// Steady-flight step: retires all three tips and saves each as false, with no
            /// settings.helpsOn check.
            /// </summary>
            virtual public void  FlyingSteady (){
                if(showAccel)
                {
                    showAccel = false;
                    tipAccelerator.gameObject.SetActive(false);
                    PlayerPrefs.SetString("tips_showAccel","false");
                }
                
                if(showTakeoff)
                {
                    showTakeoff = false;
                    tipJoystick.gameObject.SetActive(false);
                    PlayerPrefs.SetString("tips_showTakeoff","false");
                }
                
                if(showDestinationDir)
                {
                    showDestinationDir = false;
                    tipDirection.gameObject.SetActive(false);
                    PlayerPrefs.SetString("tips_showDestinationDir","false");
                }
            }
    virtual public void Main() {}
}
