/*
 * Lays out the plane selection screen as three rows of eight plane buttons, each row with a
 * category tab strip and an unlock badge, all sized from the screen width. Awake takes the Locks
 * component from the GameObject named Locks, places every texture and then calls RefreshLocks.
 * RefreshLocks reads planeLockStatus for each plane's index to clear locks on the buttons'
 * PlaneSelected components, and it hides a category's badge when that category's whole index range
 * is unlocked. OnAlertClose passes the alert-closed event on to every button's PlaneSelected.
 */
using UnityEngine;

// Plane Select logic
[System.Serializable]
public class MenuPlaneSelect : MonoBehaviour  {
 	public GameObject alertBox;
 	
		public GUITexture background;
			public GUITexture menuText;
			
		public GUITexture buttonNightHawk;
		public GUITexture buttonFlyingFortress;
		public GUITexture buttonArcticTern;
		public GUITexture buttonHellcat;
			public GUITexture buttonSeaSparrow;
			public GUITexture buttonAlbatross;
			public GUITexture buttonSeaEagle;
			public GUITexture buttonBug;
			public GUITexture button322Heavy;
		public GUITexture buttonHornet;
		public GUITexture buttonCobra;
		public GUITexture buttonHarrier;
		public GUITexture buttonFulcrum;
			public GUITexture buttonSeahorse;
			public GUITexture buttonTornado;
			public GUITexture buttonX3;
		public GUITexture buttonSeaKing;
		public GUITexture buttonLightning;
		public GUITexture buttonUS101;
		public GUITexture buttonPelican;
			public GUITexture buttonOstrich;
			public GUITexture buttonBandit;
			public GUITexture buttonThor;
			public GUITexture buttonComanche;
			
		public GUITexture tabPassenger;
		public GUITexture tabCargo;
		public GUITexture tabMilitary;
		
		public GUITexture unlockPassenger;
		public GUITexture unlockCargo;
		public GUITexture unlockMilitary;
		
		/// <summary>
		/// Awake resizes each non-null entry: one that was wider than tall becomes a 2:1 rectangle,
		/// and any other becomes a square. Null entries are skipped.
		/// </summary>
		public GUITexture[] locks;
		
		
		/// <summary>
		/// Set in Awake, before RefreshLocks and CheckLock read planeLockStatus through it.
		/// </summary>
		public Locks locksSingleton;


	public MenuPlaneSelect () {
		
		}
		
		
	/// <summary>
	/// GameObject.Find returns null if no object is named Locks, and GetComponent on that null
	/// throws, so the layout and RefreshLocks below would never run.
	/// </summary>
	public void Awake() {
		locksSingleton = GameObject.Find("Locks").GetComponent<Locks>();
		
		float buttonPadding;
		float buttonXStart;
		
		float buttonW;
		float buttonH;
		
		float yLoc;
		
	    float lockSize;
	    
	    
	    
	    // Buttons are square, a tenth of the screen width on each side. Column k starts at (0.06 +
	    // 0.12k) of the width, so columns 0 to 6 run from 0.06 to 0.78 with a gap of 0.02 width
	    // between them. On a 1024 px wide screen, buttons are 102.4 px and start at about 61, 184,
	    // 307 px and so on.
	    buttonPadding = 0.120f;
	    buttonXStart = 0.06f;
	    buttonW = Screen.width*0.1f;        //how wide are the buttons
	    buttonH = buttonW;                 //make the buttons square
	    // On a 1024 px wide screen, lockSize is about 34.1 px, so a wide lock becomes about
	    // 68.3x34.1 and a square one 34.1x34.1.
	    lockSize = buttonW/3;
	    
	    // The shape test reads the inset each lock had before this loop, so a lock keeps the wide
	    // or square shape it was given in the scene. x and y are 0, so the lock's position comes
	    // from its own transform.
	    foreach(GUITexture lockTexture in locks) {
    		if(lockTexture != null) {
    			if(lockTexture.pixelInset.width > lockTexture.pixelInset.height) {
    				lockTexture.pixelInset = new Rect(0, 0, lockSize*2, lockSize);}
    			else {
    				lockTexture.pixelInset = new Rect(0, 0, lockSize, lockSize);}
    			}
    	}
    	
    	    background.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
    
    // The height uses Screen.width, the same 10% of the width as a button's side.
    menuText.pixelInset = new Rect(Screen.width*0.05f, Screen.height*0.85f, Screen.width*0.5f, Screen.width*0.1f);
    
    
    // Both branches give the same value, so the passenger row sits at 60% of the height on every
    // platform.
    if(Locks.os == OS.iOS)
    	yLoc = Screen.height*0.60f;
    else
		yLoc = Screen.height*0.60f;
	    
	// The tab strip spans the full width and is 1.2 button heights tall. It starts 0.1 button
	// height below the row, so it extends 0.1 above and below the buttons.
	tabPassenger.pixelInset = new Rect(0, yLoc-(buttonH*0.1f), Screen.width, buttonH*1.2f);
	
	// The badge sits at 90% of the width, 0.1 px above the row's base, and measures 10% by 5% of
	// the screen width.
	unlockPassenger.pixelInset = new Rect(Screen.width*0.90f, yLoc+0.1f, Screen.width*0.1f, Screen.width*0.05f);
    
	buttonNightHawk.pixelInset = new Rect(Screen.width*buttonXStart, yLoc, buttonW, buttonH);
    buttonFlyingFortress.pixelInset = new Rect(Screen.width*(buttonXStart+buttonPadding), yLoc, buttonW, buttonH);
    buttonArcticTern.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*2)), yLoc, buttonW, buttonH);
    buttonHellcat.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*3)), yLoc, buttonW, buttonH);
    buttonSeaSparrow.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*4)), yLoc, buttonW, buttonH);
    buttonAlbatross.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*5)), yLoc, buttonW, buttonH);
    buttonSeaEagle.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*6)), yLoc, buttonW, buttonH);
    // The eighth column uses buttonPadding*70. That gives x = (0.06 + 8.4) = 8.46 screen widths,
    // which is past the right edge of the screen. The same applies to buttonX3 and buttonComanche.
    buttonBug.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*70)), yLoc, buttonW, buttonH);
	if(Locks.os == OS.iOS)
    	yLoc = Screen.height*0.35f;
    else
		yLoc = Screen.height*0.35f;
    
    // The cargo row uses the same tab and badge layout at 35% of the height.
    tabCargo.pixelInset = new Rect(0, yLoc-(buttonH*0.1f), Screen.width, buttonH*1.2f);
    unlockCargo.pixelInset = new Rect(Screen.width*0.90f, yLoc+0.1f, Screen.width*0.1f, Screen.width*0.05f);

    button322Heavy.pixelInset = new Rect(Screen.width*buttonXStart, yLoc, buttonW, buttonH);
    buttonHornet.pixelInset = new Rect(Screen.width*(buttonXStart+buttonPadding), yLoc, buttonW, buttonH);
    buttonCobra.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*2)), yLoc, buttonW, buttonH);
    buttonHarrier.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*3)), yLoc, buttonW, buttonH);
    buttonFulcrum.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*4)), yLoc, buttonW, buttonH);
    buttonSeahorse.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*5)), yLoc, buttonW, buttonH);
    buttonTornado.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*6)), yLoc, buttonW, buttonH);
    buttonX3.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*70)), yLoc, buttonW, buttonH);

	// The military row is placed at 10% of the height without an OS check.
	yLoc = Screen.height*0.1f;
    tabMilitary.pixelInset = new Rect(0, yLoc-(buttonH*0.1f), Screen.width, buttonH*1.2f);
    unlockMilitary.pixelInset = new Rect(Screen.width*0.90f, yLoc+0.1f, Screen.width*0.1f, Screen.width*0.05f);

    buttonSeaKing.pixelInset = new Rect(Screen.width*buttonXStart, yLoc, buttonW, buttonH);
    buttonLightning.pixelInset = new Rect(Screen.width*(buttonXStart+buttonPadding), yLoc, buttonW, buttonH);
    buttonUS101.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*2)), yLoc, buttonW, buttonH);
    buttonPelican.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*3)), yLoc, buttonW, buttonH);
    buttonOstrich.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*4)), yLoc, buttonW, buttonH);
    buttonBandit.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*5)), yLoc, buttonW, buttonH);
	buttonThor.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*6)), yLoc, buttonW, buttonH);
    buttonComanche.pixelInset = new Rect(Screen.width*(buttonXStart+(buttonPadding*70)), yLoc, buttonW, buttonH);
		
	
	
		//disable the "NEW" indicator for unlocked planes, and force recalculate for locked planes (in case player has bought an unlock since last time)
		RefreshLocks();
		
			
		
	
	}	//end awake
	
	
	
	
	/// <summary>
	/// Each plane's index is its category times ten plus its column. Passenger planes are 11 to 18,
	/// cargo 21 to 28 and military 31 to 38, and these numbers must match the order planeLockStatus
	/// uses.
	/// </summary>
	public void RefreshLocks() {
	
		CheckLock(buttonNightHawk, 11);
		CheckLock(buttonFlyingFortress, 12);
		CheckLock(buttonArcticTern, 13);
		CheckLock(buttonHellcat, 14);
		CheckLock(buttonSeaSparrow, 15);
		CheckLock(buttonAlbatross, 16);
		CheckLock(buttonSeaEagle, 17);
		CheckLock(buttonBug, 18);							//passenger
		
		CheckLock(button322Heavy, 21);
		CheckLock(buttonHornet, 22);
		CheckLock(buttonCobra, 23);
		CheckLock(buttonHarrier, 24);
		CheckLock(buttonFulcrum, 25);
		CheckLock(buttonSeahorse, 26);
		CheckLock(buttonTornado, 27);
		CheckLock(buttonX3, 28);							//cargo
		
		CheckLock(buttonSeaKing, 31);
		CheckLock(buttonLightning, 32);
		CheckLock(buttonUS101, 33);
		CheckLock(buttonPelican, 34);
		CheckLock(buttonOstrich, 35);
		CheckLock(buttonBandit, 36);
		CheckLock(buttonThor, 37);
		CheckLock(buttonComanche, 38);		//military
		
		//turn off the "NEW" starburst for any category that has no locks left in it -- check each category
		bool freemil = true;
		bool freecar = true;
		bool freepas = true;
		int i;
		
		// The scans run over 11 to 20, 21 to 30 and 31 to 40, so planeLockStatus needs at least 41
		// entries. Slots 19, 20, 29, 30, 39 and 40, which have no button, also count. A badge
		// hides only when every status in its range is OFF. A FREE_RENTAL plane keeps its
		// category's badge even though CheckLock clears that button's lock.
		for(i = 11; i <= 20; i++) {
			if(locksSingleton.planeLockStatus[i] != LOCKSTATUS.OFF) {
				freepas = false;
				break;
			}
		}
		for(i = 21; i <= 30; i++) {
			if(locksSingleton.planeLockStatus[i] != LOCKSTATUS.OFF) {
				freecar = false;
				break;
			}
		}
		for(i = 31; i <= 40; i++) {
			if(locksSingleton.planeLockStatus[i] != LOCKSTATUS.OFF) {
				freemil = false;
				break;
			}
		}
		
		// Badges are only deactivated here and never reactivated, so once a badge is hidden, a
		// later RefreshLocks call leaves it hidden.
		if(freepas) unlockPassenger.gameObject.SetActive(false);
		if(freecar) unlockCargo.gameObject.SetActive(false);
		if(freemil) unlockMilitary.gameObject.SetActive(false);
		
	}	//end refresh function
	
	/// <summary>
	/// Clears the button's lock for OFF or FREE_RENTAL, and any other status leaves the button as
	/// it is, so this method never adds a lock. The button must carry a PlaneSelected component.
	/// </summary>
	public void CheckLock(GUITexture button, int index) {

		if(locksSingleton.planeLockStatus[index] == LOCKSTATUS.OFF ||
		   locksSingleton.planeLockStatus[index] == LOCKSTATUS.FREE_RENTAL) {
			button.GetComponent<PlaneSelected>().ClearLock();
		}
	}


	/// <summary>
	/// Passes the call on to all 24 buttons in row order. Each button must have a PlaneSelected
	/// component, or GetComponent returns null and that line throws.
	/// </summary>
	public void OnAlertClose() {			// refresh all state info for all buttons after closing the pop-up alert window.   hacky
		buttonNightHawk.GetComponent<PlaneSelected>().OnAlertClose();
		buttonFlyingFortress.GetComponent<PlaneSelected>().OnAlertClose();
		buttonArcticTern.GetComponent<PlaneSelected>().OnAlertClose();
		buttonHellcat.GetComponent<PlaneSelected>().OnAlertClose();
		buttonSeaSparrow.GetComponent<PlaneSelected>().OnAlertClose();
		buttonAlbatross.GetComponent<PlaneSelected>().OnAlertClose();
		buttonSeaEagle.GetComponent<PlaneSelected>().OnAlertClose();
		buttonBug.GetComponent<PlaneSelected>().OnAlertClose();
		button322Heavy.GetComponent<PlaneSelected>().OnAlertClose();
		buttonHornet.GetComponent<PlaneSelected>().OnAlertClose();
		buttonCobra.GetComponent<PlaneSelected>().OnAlertClose();
		buttonHarrier.GetComponent<PlaneSelected>().OnAlertClose();
		buttonFulcrum.GetComponent<PlaneSelected>().OnAlertClose();
		buttonSeahorse.GetComponent<PlaneSelected>().OnAlertClose();
		buttonTornado.GetComponent<PlaneSelected>().OnAlertClose();
		buttonX3.GetComponent<PlaneSelected>().OnAlertClose();
		buttonSeaKing.GetComponent<PlaneSelected>().OnAlertClose();
		buttonLightning.GetComponent<PlaneSelected>().OnAlertClose();
		buttonUS101.GetComponent<PlaneSelected>().OnAlertClose();
		buttonPelican.GetComponent<PlaneSelected>().OnAlertClose();
		buttonOstrich.GetComponent<PlaneSelected>().OnAlertClose();
		buttonBandit.GetComponent<PlaneSelected>().OnAlertClose();
		buttonThor.GetComponent<PlaneSelected>().OnAlertClose();
		buttonComanche.GetComponent<PlaneSelected>().OnAlertClose();
	
	}

	
	
	

	}	//end menu class
