/*
 * Runs the options screen. Start sizes the background, logo, four setting buttons, Done button and
 * option indicator textures from the screen size, then shows the indicator that matches each
 * stored setting. Update handles finished touches: each setting button moves its value to the next
 * one, switches which indicator is enabled and writes the new value with PlayerPrefs. Done saves
 * the prefs and loads the MainMenu scene. The four pref string fields hold the current values that
 * Start and Update share. Main fills them from PlayerPrefs, and Start gives any empty one a
 * default.
 */
using UnityEngine;

[System.Serializable]
public class MenuOptions : MonoBehaviour {
    
    // Position/size variables
    public GUITexture background; 
	public GUITexture buttonDifficulty;
	public GUITexture buttonJoystick;
	public GUITexture buttonHelps;
	public GUITexture buttonSound;
	
	public GUITexture buttonDone;
	
	public GUITexture menuLogo;
	
	public GUITexture optionEasy;
	public GUITexture optionHard;
	public GUITexture optionHelpsOn;
	public GUITexture optionJoystickNormal;
	public GUITexture optionJoystickReversed;
	public GUITexture optionAccelerometerHigh;
	public GUITexture optionAccelerometerLow;
	public GUITexture optionNormal;
	public GUITexture optionHelpsOff;
	public GUITexture optionSoundOn;
	public GUITexture optionSoundOff;
	
	/// <summary>
	/// The four pref fields hold lowercase words that Start, Update and Main all share. Update both
	/// tests them and overwrites them, so each field must always hold the value that is currently
	/// shown.
	/// </summary>
	public string prefOptionDifficulty;
	public string prefOptionJoystick;
	public string prefOptionHelps;
	public string prefOptionSound;
		
	private bool alwaysTrue;
	public MenuOptions() {
		alwaysTrue = true;
	}
	
    /// <summary>
    /// Every rectangle is built from size and from fractions of Screen.width and Screen.height. The
    /// layout is worked out once here and is not redone if the screen size changes later. Setting
    /// buttons sit at 5% of the width on rows at 56%, 42%, 28% and 14% of the height, and each
    /// indicator sits at 32% of the width on its button's row.
    /// </summary>
    public void Start() {
    float size = 1.0f;
    // size is a tenth of the mean screen side, so on a 1024x768 screen it is (768+1024)/2*0.1 =
    // 89.6 px; every button is then 3 by 1 of these units, about 269x90 px.
    size = Screen.height+Screen.width; size = (size/2); size = size*0.1f;
    // Background; full screen
    background.pixelInset = new Rect(0, 0, Screen.width, Screen.height);   
    
    // Button: joystick on/off
    buttonJoystick.pixelInset = new Rect(Screen.width*0.05f, Screen.height*0.56f, size*3, size*1);
    
    // Button: difficulty
    buttonDifficulty.pixelInset = new Rect(Screen.width*0.05f, Screen.height*0.42f, size*3, size*1);
    
    // Button: tips
    buttonHelps.pixelInset = new Rect(Screen.width*0.05f, Screen.height*0.28f, size*3, size*1);
    
    // Button: Sound
    buttonSound.pixelInset = new Rect(Screen.width*0.05f, Screen.height*0.14f, size*3, size*1);
    

    // Button: Done
    buttonDone.pixelInset = new Rect(Screen.width*0.6f, Screen.height*0.14f, size*3, size*1);
    
    // Logo (top)
    menuLogo.pixelInset = new Rect(Screen.width*0.1f, Screen.height*0.7f, size*6f, size*1.4f);
    
	// Option: easy 
	optionEasy.pixelInset = new Rect(Screen.width*0.32f, Screen.height*0.42f, size*3f, size*1);
	
	// Option: normal
	optionNormal.pixelInset = new Rect(Screen.width*0.32f, Screen.height*0.42f, size*3f, size*1);
	
	// Option: hard
	optionHard.pixelInset = new Rect(Screen.width*0.32f, Screen.height*0.42f, size*3f, size*1);
		
	// Option: Joystick Normal
	optionJoystickNormal.pixelInset = new Rect(Screen.width*0.32f, Screen.height*0.56f, size*3f, size*1);
	
	// Option: Joystick Reversed
	optionJoystickReversed.pixelInset = new Rect(Screen.width*0.32f, Screen.height*0.56f, size*3f, size*1);    
	
	// Option: Accelerometer Low
	optionAccelerometerLow.pixelInset = new Rect(Screen.width*0.32f, Screen.height*0.56f, size*3f, size*1);    

	// Option: Accelerometer High
	optionAccelerometerHigh.pixelInset = new Rect(Screen.width*0.32f, Screen.height*0.56f, size*3f, size*1);    
	
	// Option: Helps on
	optionHelpsOn.pixelInset = new Rect(Screen.width*0.32f, Screen.height*0.28f, size*3f, size*1);    
	
	// Option: Helps off
	optionHelpsOff.pixelInset = new Rect(Screen.width*0.32f, Screen.height*0.28f, size*3f, size*1);    
	
	// Option: Sound on
	optionSoundOn.pixelInset = new Rect(Screen.width*0.32f, Screen.height*0.14f, size*3f, size*1);    
	
	// Option: Sound off
	optionSoundOff.pixelInset = new Rect(Screen.width*0.32f, Screen.height*0.14f, size*3f, size*1);    
	
	// These defaults are applied before the indicator blocks below. On a first run with nothing
	// stored, the screen shows normal difficulty, normal joystick, helps on and sound on. These
	// defaults stay only in the fields until a tap writes them with PlayerPrefs.SetString.
	if(prefOptionDifficulty == "")
		prefOptionDifficulty ="normal";
	if(prefOptionJoystick == "")
		prefOptionJoystick ="normal";
	if(prefOptionHelps == "")
		prefOptionHelps ="on";
	if(prefOptionSound == "")
		prefOptionSound ="on";
		
	// The blocks compare against exact lowercase strings. A value that matches none of them leaves
	// every indicator for that setting in its scene state, and Update then has no branch that
	// moves it on either.
	if(prefOptionDifficulty == "normal") {
		optionNormal.enabled = true;
		optionEasy.enabled = false;
		optionHard.enabled = false;
	}
	if(prefOptionDifficulty == "easy") {
		optionNormal.enabled = false;
		optionEasy.enabled = true;
		optionHard.enabled = false;
	}
	if(prefOptionDifficulty == "hard") {
		optionNormal.enabled = false;
		optionEasy.enabled = false;
		optionHard.enabled = true;	
	}
		
	// The joystick setting has four values, and its four indicators share one rectangle. Each
	// block enables exactly one of them so that only one draws.
	if(prefOptionJoystick == "normal") {
		optionJoystickNormal.enabled = true;
		optionJoystickReversed.enabled = false;
    	optionAccelerometerLow.enabled = false;
    	optionAccelerometerHigh.enabled = false;
	}
	if(prefOptionJoystick == "reversed") {
		optionJoystickNormal.enabled = false;
		optionJoystickReversed.enabled = true;
    	optionAccelerometerLow.enabled = false;
    	optionAccelerometerHigh.enabled = false;
	}
	if(prefOptionJoystick == "accelerometerlow") {
		optionJoystickNormal.enabled = false;
		optionJoystickReversed.enabled = false;
    	optionAccelerometerLow.enabled = true;
    	optionAccelerometerHigh.enabled = false;
	}
	if(prefOptionJoystick == "accelerometerhigh") {
		optionJoystickNormal.enabled = false;
		optionJoystickReversed.enabled = false;
    	optionAccelerometerLow.enabled = false;
    	optionAccelerometerHigh.enabled = true;
	}
	
	// Helps and sound each have only on and off, with two indicators sharing the same rectangle.
	if(prefOptionHelps == "on") {
		optionHelpsOn.enabled = true;
		optionHelpsOff.enabled = false;
	}
	if(prefOptionHelps == "off") {
		optionHelpsOn.enabled = false;
		optionHelpsOff.enabled = true;
	}
	
	if(prefOptionSound == "on") {
		optionSoundOn.enabled = true;
		optionSoundOff.enabled = false;
	}
	if(prefOptionSound == "off") {
		optionSoundOn.enabled = false;
		optionSoundOff.enabled = true;
	}
    
    
    }
    
	/// <summary>
	/// Only touches in the Ended phase count, so a tap acts when the finger lifts. Every Ended
	/// touch is tested against every button, so two fingers lifting over one button in the same
	/// frame move it on twice.
	/// </summary>
	public void Update () {
	Vector2 position;
		foreach (Touch touch in Input.touches) {
			position = touch.position;
			
			if (touch.phase == TouchPhase.Ended) {
				// Done writes the prefs to disk with PlayerPrefs.Save before changing scene, so
				// every SetString made by the other buttons is stored at that point.
				if (buttonDone.HitTest(position)) {
					PlayerPrefs.Save();  // Save all of the PlayerPrefs at once instead of a them individually
					Application.LoadLevel("MainMenu");	
					}
					// The joystick setting moves through normal, reversed, accelerometerlow,
					// accelerometerhigh and back to normal. Each step enables only the new value's
					// indicator, stores the value under the key optionjoystick and updates the
					// field, so the next tap continues from there.
					if (buttonJoystick.HitTest(position)) {
						if(prefOptionJoystick == "normal") {
							optionJoystickReversed.enabled = true;
							optionJoystickNormal.enabled = false;
						    optionAccelerometerLow.enabled = false;
						    optionAccelerometerHigh.enabled = false;
						    PlayerPrefs.SetString("optionjoystick", "reversed");
						    prefOptionJoystick = "reversed";
						} else if(prefOptionJoystick == "reversed") {
							optionJoystickReversed.enabled = false;
							optionJoystickNormal.enabled = false;
						    optionAccelerometerLow.enabled = true;
						    optionAccelerometerHigh.enabled = false;
						    PlayerPrefs.SetString("optionjoystick", "accelerometerlow");
						    prefOptionJoystick = "accelerometerlow";
						} else if(prefOptionJoystick == "accelerometerlow") {
							optionJoystickReversed.enabled = false;
							optionJoystickNormal.enabled = false;
						    optionAccelerometerLow.enabled = false;
						    optionAccelerometerHigh.enabled = true;
						    PlayerPrefs.SetString("optionjoystick", "accelerometerhigh");
						    prefOptionJoystick = "accelerometerhigh";
						} else if(prefOptionJoystick == "accelerometerhigh") {
							optionJoystickReversed.enabled = false;
							optionJoystickNormal.enabled = true;
						    optionAccelerometerLow.enabled = false;
						    optionAccelerometerHigh.enabled = false;
						    PlayerPrefs.SetString("optionjoystick", "normal");
						    prefOptionJoystick = "normal";
						} 
					}
					// Difficulty moves from normal to hard to easy and back to normal, stored
					// under optiondifficulty. For example, starting from the default normal, three
					// taps show hard, then easy, then normal again.
					if (buttonDifficulty.HitTest(position)) {
						if(prefOptionDifficulty == "normal") {
						optionNormal.enabled = false;
						optionEasy.enabled = false;
						optionHard.enabled = true;
						PlayerPrefs.SetString("optiondifficulty", "hard");
						prefOptionDifficulty = "hard";
						} else if (prefOptionDifficulty == "hard") {
						optionNormal.enabled = false;
						optionEasy.enabled = true;
						optionHard.enabled = false;
						PlayerPrefs.SetString("optiondifficulty", "easy");
						prefOptionDifficulty = "easy";
						} else if (prefOptionDifficulty == "easy") {
						optionNormal.enabled = true;
						optionEasy.enabled = false;
						optionHard.enabled = false;
						PlayerPrefs.SetString("optiondifficulty", "normal");
						prefOptionDifficulty = "normal";
						} 
					}
					// Helps switches between on and off under the key optionhelps.
					if (buttonHelps.HitTest(position)) {
						if(prefOptionHelps == "on") {
						optionHelpsOn.enabled = false;
						optionHelpsOff.enabled = true;
						PlayerPrefs.SetString("optionhelps", "off");
						prefOptionHelps = "off";
						} else if (prefOptionHelps == "off") {
						optionHelpsOn.enabled = true;
						optionHelpsOff.enabled = false;
						PlayerPrefs.SetString("optionhelps", "on");
						
						// Turning helps back on also resets the tip state. The three tips_show
						// keys are set to "true" and tips_successfulLandings is set to 0. Turning
						// helps off leaves these keys as they are.
						PlayerPrefs.SetString("tips_showAccel", "true");
						PlayerPrefs.SetString("tips_showTakeoff", "true");
						PlayerPrefs.SetString("tips_showDestinationDir", "true");
						PlayerPrefs.SetInt("tips_successfulLandings", 0);
						
						prefOptionHelps = "on";
						} 
					}
					// Sound switches between on and off under the key optionsound.
					if (buttonSound.HitTest(position)) {
						if(prefOptionSound == "on") {
						optionSoundOn.enabled = false;
						optionSoundOff.enabled = true;
						PlayerPrefs.SetString("optionsound", "off");
						prefOptionSound = "off";
						} else if (prefOptionSound == "off") {
						optionSoundOn.enabled = true;
						optionSoundOff.enabled = false;
						PlayerPrefs.SetString("optionsound", "on");
						prefOptionSound = "on";
						} 
					}
			}
		}
	}

/// <summary>
/// Main copies the four stored values into the fields. GetString returns an empty string for a
/// missing key, which is the case Start replaces with defaults, so Main has to run before Start for
/// stored choices to show.
/// </summary>
public void Main () {
	prefOptionDifficulty = PlayerPrefs.GetString("optiondifficulty");
	prefOptionJoystick = PlayerPrefs.GetString("optionjoystick");
	prefOptionHelps = PlayerPrefs.GetString("optionhelps");
	prefOptionSound = PlayerPrefs.GetString("optionsound");
	}
}
