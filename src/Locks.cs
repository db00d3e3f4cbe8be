/*
 * Keeps the purchase and lock state of planes and environments across scenes, and draws the main
 * menu that can start a purchase restore. Locks makes itself the single persistent instance and
 * fills its tables of store SKUs. It then merges saved PlayerPrefs values over the inspector
 * defaults and reapplies any bought packs. Store callbacks arrive by name through
 * PurchaseSuccessful, PurchaseCancelled and PurchaseFailed, which unlock entries and forward the
 * outcome to notificationListener. Menu finds the Locks object and sends RestorePurchases to its
 * AirplaneStoreKitManager. It blocks input until the user dismisses the alert, or until
 * RestoreFinished or RestoreFailed replaces the wait alert with a result.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Locks : MonoBehaviour
{
    /// <summary>
    /// Platform and device flags are static so any scene can read them; DeviceFlags overwrites
    /// device and quality during Awake.
    /// </summary>
    [System.NonSerialized]
    public static OS os = OS.Android;
    [System.NonSerialized]
    public static Store store = Store.GooglePlay;
    [System.NonSerialized]
    public static Device device = Device.AndroidPhone;
    [System.NonSerialized]
    public static Quality quality = Quality.Highest;
    /// <summary>
    /// SKU tables are indexed by plane, pack or environment index; unused slots stay null and are
    /// skipped when matching purchases.
    /// </summary>
    [System.NonSerialized]
    public static string[] appleSKUPlane ;
    [System.NonSerialized]
    public static string[] appleSKUPack ;
    [System.NonSerialized]
    public static string[] appleSKUEnvironment ;
    /// <summary>
    /// Per-plane status codes: 0 means unlocked, and IsLocked also treats 4 as unlocked. 1 is
    /// checked by IsBuyable, 2 by IsInAppPurchase, 3 by IsYouTube and 5 by IsFacebook; any positive
    /// value other than 4 counts as locked.
    /// </summary>
    public int[] planeLockStatus ;
    /// <summary>
    /// Copy of the inspector values taken before saved prefs are applied, so LockAll can restore
    /// the defaults.
    /// </summary>
    private int[] origPlaneLockStatus ;
    public int[] planeCoinCost ;
    public int[] envLockStatus ;
    private int[] origEnvLockStatus ;
    public int[] envCoinCost ;
    [System.NonSerialized]
    public static int coins = 0;
    public GameObject notificationListener ;
    [System.NonSerialized]
    private static Locks instance ;
    public AirplaneStoreKitManager appleStoreKitManager ;
    public AirplaneStoreKitEventListener appleStoreKitEventListener ;
    [System.NonSerialized]
    public static int numberOfPlays = 0;
    [System.NonSerialized]
    public static int rateAlertShown = 0;
    public virtual void  Awake()
    {
        // The first Locks to wake becomes the instance and survives scene loads; a later duplicate
        // has its GameObject destroyed.
        if (instance)
            Object.Destroy(this.transform.gameObject);
        else
        {
            instance = this;
            Object.DontDestroyOnLoad(this.transform.gameObject);
        }    
        DeviceFlags();
        appleStoreKitManager = (AirplaneStoreKitManager) GetComponent(typeof(AirplaneStoreKitManager));
        appleStoreKitEventListener = (AirplaneStoreKitEventListener) GetComponent(typeof(AirplaneStoreKitEventListener));
        appleSKUEnvironment = new string [6];
        appleSKUEnvironment[1] = "com.selrolin.aircraftcarrier.dusk";
        appleSKUEnvironment[2] = "com.selrolin.aircraftcarrier.wind";
        appleSKUEnvironment[3] = "com.selrolin.aircraftcarrier.night";
        appleSKUEnvironment[4] = "com.selrolin.aircraftcarrier.fog";
        appleSKUEnvironment[5] = "com.selrolin.aircraftcarrier.storm";
        appleSKUPack = new string [3];
        appleSKUPack[0] = "com.selrolin.aircraftcarrier.series1";
        appleSKUPack[1] = "com.selrolin.aircraftcarrier.series2";
        appleSKUPack[2] = "com.selrolin.aircraftcarrier.series3";
        // Plane SKUs occupy indices 11 to 40, so planeLockStatus needs at least 41 entries for
        // unlockPack and PurchaseSuccessful to stay in range.
        appleSKUPlane = new string [41];
        appleSKUPlane[11] = "com.selrolin.aircraftcarrier.nighthawk";
        appleSKUPlane[12] = "com.selrolin.aircraftcarrier.flyingfortress";
        appleSKUPlane[13] = "com.selrolin.aircraftcarrier.arctictern";
        appleSKUPlane[14] = "com.selrolin.aircraftcarrier.hellcat";
        appleSKUPlane[15] = "com.selrolin.aircraftcarrier.seasparrow";
        appleSKUPlane[16] = "com.selrolin.aircraftcarrier.albatross";
        appleSKUPlane[17] = "com.selrolin.aircraftcarrier.seaeagle";
        appleSKUPlane[18] = "com.selrolin.helicopteradventure.bug";
        appleSKUPlane[19] = "com.selrolin.airplane.pdc10";
        appleSKUPlane[20] = "com.selrolin.airplane.dauphin";
        appleSKUPlane[21] = "com.selrolin.aircraftcarrier.322heavy";
        appleSKUPlane[22] = "com.selrolin.aircraftcarrier.hornet";
        appleSKUPlane[23] = "com.selrolin.aircraftcarrier.cobra";
        appleSKUPlane[24] = "com.selrolin.aircraftcarrier.harrier";
        appleSKUPlane[25] = "com.selrolin.aircraftcarrier.fulcrum";
        appleSKUPlane[26] = "com.selrolin.aircraftcarrier.seahorse";
        appleSKUPlane[27] = "com.selrolin.aircraftcarrier.tornado";
        appleSKUPlane[28] = "com.selrolin.helicopteradventure.x3";
        appleSKUPlane[29] = "com.selrolin.airplane.chc130";
        appleSKUPlane[30] = "com.selrolin.airplane.cil76";
        appleSKUPlane[31] = "com.selrolin.aircraftcarrier.seaking";
        appleSKUPlane[32] = "com.selrolin.aircraftcarrier.lightning";
        appleSKUPlane[33] = "com.selrolin.aircraftcarrier.us101";
        appleSKUPlane[34] = "com.selrolin.aircraftcarrier.pelican";
        appleSKUPlane[35] = "com.selrolin.aircraftcarrier.ostrich";
        appleSKUPlane[36] = "com.selrolin.aircraftcarrier.bandit";
        appleSKUPlane[37] = "com.selrolin.aircraftcarrier.thor";
        appleSKUPlane[38] = "com.selrolin.helicopteradventure.comanche";
        appleSKUPlane[39] = "com.selrolin.airplane.mglobalhawk";
        appleSKUPlane[40] = "com.selrolin.airplane.mx45";
        // The defaults must be copied before the PlayerPrefs loops below overwrite planeLockStatus
        // and envLockStatus.
        origPlaneLockStatus = new int [planeLockStatus.Length];
        for (var i = 0; i < planeLockStatus.Length; i++)
        {
          origPlaneLockStatus[i] = planeLockStatus[i];
        }
        origEnvLockStatus = new int [envLockStatus.Length];
        for (var i = 0; i < envLockStatus.Length; i++)
        {
          origEnvLockStatus[i] = envLockStatus[i];
        }
        for (var i = 0; i < planeLockStatus.Length; i++)
        {
            // Only keys that already exist replace the inspector default, so planes never saved
            // keep their configured status.
            if (PlayerPrefs.HasKey("planelock_" + i))
                planeLockStatus[i] = PlayerPrefs.GetInt("planelock_" + i);
        }
        for (var i = 0; i < envLockStatus.Length; i++)
        {
            if (PlayerPrefs.HasKey("environmentlock_" + i))
                envLockStatus[i] = PlayerPrefs.GetInt("environmentlock_" + i);
        }
        // Packs are stored only under their own packlock key, not per plane, so they are reapplied
        // here on every launch.
        for (var i = 0; i < 3; i++)
        {
            if (PlayerPrefs.HasKey("packlock_" + i) && PlayerPrefs.GetInt("packlock_" + i) == 0)
                unlockPack(i);
        }
        // Both GetInt forms return 0 when the key is missing, so a fresh install starts with 0
        // coins, 0 plays and no rate alert shown.
        coins = PlayerPrefs.GetInt("coins");
        numberOfPlays = PlayerPrefs.GetInt("plays", 0);
        rateAlertShown = PlayerPrefs.GetInt("rate_shown", 0);
    }
    public virtual void  Start()
    {
        // SendMessage on this GameObject reaches every attached component, letting the store
        // manager and event listener receive this GameObject.
        SendMessage("EventListenerSetLocks", this.gameObject);
        SendMessage("ManagerSetLocks", this.gameObject);
    }
    public virtual void  DeviceFlags()
    {
        string text = SystemInfo.operatingSystem;
        // Quality drops to High only when the reported operating system string contains "OS 4.0";
        // any other or empty string gives Highest.
        if (!System.String.IsNullOrEmpty(text) && text.Contains("OS 4.0") == true)
            quality = Quality.High;
        else
            quality = Quality.Highest;
        // Stays 10 if any Java call throws, for example when not running on Android, which makes
        // the device count as a tablet.
        float diagonalTabletSize = 10;
        try {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaClass ajc = new AndroidJavaClass("android.util.DisplayMetrics");
            AndroidJavaObject displayMetrics= new AndroidJavaObject("android.util.DisplayMetrics");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject windowManager = currentActivity.Call<AndroidJavaObject>("getWindowManager");
            AndroidJavaObject defaultDisplay = windowManager.Call<AndroidJavaObject>("getDefaultDisplay");
            defaultDisplay.Call("getMetrics",displayMetrics);
            float density = displayMetrics.Get<float>("density");
            int densityDpi = displayMetrics.Get<int>("densityDpi");
            int heightPixels = displayMetrics.Get<int>("heightPixels");
            int widthPixels = displayMetrics.Get<int>("widthPixels");
            float scaledDensity = displayMetrics.Get<float>("scaledDensity");
            float xdpi = displayMetrics.Get<float>("xdpi");
            float ydpi = displayMetrics.Get<float>("ydpi");
            // Physical size comes from pixels divided by dots per inch. For example, 1280x800 at
            // 213 dpi gives 6.01 by 3.76 inches, and sqrt(36.1 + 14.1) is about 7.09, so the
            // device is a tablet.
            float horizontalInches = widthPixels/xdpi;
            float verticalInches = heightPixels/ydpi;
            diagonalTabletSize = horizontalInches*horizontalInches+verticalInches*verticalInches;
            diagonalTabletSize = Mathf.Sqrt(diagonalTabletSize);
        }
        catch (System.Exception e)
        {
            Debug.Log(e);
        }
        // A diagonal of 6.2 inches or more selects AndroidTablet; the negated test also sends a
        // NaN diagonal to AndroidPhone.
        if (!(diagonalTabletSize >= 6.2f)) 
            device = Device.AndroidPhone;
        else
            device = Device.AndroidTablet;
    }
    public virtual void  SaveToPrefs()
    {
        for (var i = 0; i < planeLockStatus.Length; i++)
        {
            int status = planeLockStatus[i];
            // Status 4 is written as 0, so after a reload those planes read as plainly unlocked.
            if(status == 4) status = 0;
            PlayerPrefs.SetInt("planelock_" + i, status);
        }
        for (var i = 0; i < envLockStatus.Length; i++)
        {
            PlayerPrefs.SetInt("environmentlock_" + i, envLockStatus[i]);
        }
    }
    public virtual void  PurchaseSuccessful(string sku)
    {
        Debug.Log("PurchaseSuccessful called for: " + sku);
        var packsPurchased = false;
        // The SKU is compared against all three tables rather than stopping at the first hit; null
        // slots are skipped first.
        for (var i = 0; i < appleSKUPlane.Length; i++)
        {
            if (appleSKUPlane[i] != null && sku == appleSKUPlane[i])
            {
                Debug.Log("Found sku plane index: " + i);
                unlockPlane(i);
            }
        }
        for (var i = 0; i < appleSKUEnvironment.Length; i++)
        {
            if (appleSKUEnvironment[i] != null && sku == appleSKUEnvironment[i])
            {
                Debug.Log("Found sku environment index: " + i);
                unlockEnv(i);
            }
        }
        for (var i = 0; i < appleSKUPack.Length; i++)
        {
            if (appleSKUPack[i] != null && sku == appleSKUPack[i])
            {
                Debug.Log("Found sku pack index: " + i);
                unlockPack(i);
                packsPurchased = true;
            }
        }
        if (notificationListener)
        {
            // The flag sent is true when no pack SKU matched, meaning a single plane or
            // environment was bought.
            notificationListener.SendMessage("PurchaseSuccess", !packsPurchased);
        }
    }
    public virtual void  PurchaseCancelled(string error)
    {
        Debug.Log("PurchaseCancelled called with error: " + error);
        if (notificationListener)
        {
            notificationListener.SendMessage("PurchaseCancelled", error);
        }
    }
    public virtual void  PurchaseFailed(string error)
    {
        Debug.Log("PurchaseFailed called with error: " + error);
        if (notificationListener)
        {
            notificationListener.SendMessage("PurchaseFailed", error);
        }
    }
    /// <summary>
    /// Clears the lock and saves it straight away, so the unlock survives even if SaveToPrefs is
    /// never called.
    /// </summary>
    public virtual void  unlockPlane(int planeIndex)
    {
        planeLockStatus[planeIndex] = 0;
        PlayerPrefs.SetInt("planelock_" + planeIndex, 0);
    }
    /// <summary>
    /// Pack 0 unlocks planes 11 to 20, pack 1 unlocks 21 to 30 and pack 2 unlocks 31 to 40,
    /// inclusive. Any other index leaves min and max at 0, so only plane 0 is cleared. Only the
    /// packlock key is saved, so Awake reapplies the unlock on the next launch.
    /// </summary>
    public virtual void  unlockPack(int packIndex)
    {
        var min = 0;
        var max = 0;
        if (packIndex == 0)
        {
            min = 11;
            max = 20;
        }
        else if (packIndex == 1)
        {
            min = 21;
            max = 30;
        }
        else if (packIndex == 2)
        {
            min = 31;
            max = 40;
        }
        for (var i = min; i <= max; i++)
        {
            planeLockStatus[i] = 0;
        }
        PlayerPrefs.SetInt("packlock_" + packIndex, 0);
    }
    public virtual void  unlockEnv(int envIndex)
    {
        envLockStatus[envIndex] = 0;
        PlayerPrefs.SetInt("environmentlock_" + envIndex, 0);
    }
    public virtual bool  IsLocked(int planeIndex)
    {
        // Positive codes mean locked except 4, which reads as unlocked; 0 and negative values also
        // read as unlocked.
        return planeLockStatus[planeIndex] > 0 ? (planeLockStatus[planeIndex] == 4 ? false : true) : false;

    }
    public virtual bool  IsEnvLocked(int envIndex)
    {
        return envLockStatus[envIndex] > 0 ? true : false;
    }
    public virtual bool  IsFacebook(int planeIndex)
    {
        return planeLockStatus[planeIndex] == 5 ? true : false;
    }
    public virtual bool IsRate(int planeIndex)
    {
        return false;
    }
    public virtual bool  IsYouTube(int planeIndex)
    {
        return planeLockStatus[planeIndex] == 3 ? true : false;
    }
    public virtual bool  IsInAppPurchase(int planeIndex)
    {
        return planeLockStatus[planeIndex] == 2 ? true : false;
    }
    public virtual bool  IsBuyable(int planeIndex)
    {
        return planeLockStatus[planeIndex] == 1 ? true : false;
    }
    public virtual void  LockAll()
    {
        // Wipes every saved key, including coins, play count and rate flag, then restores the
        // inspector defaults kept in Awake.
        PlayerPrefs.DeleteAll();

        for (var i = 0; i < planeLockStatus.Length; i++)
        {
            planeLockStatus[i] = origPlaneLockStatus[i];
        }

        for (var i = 0; i < envLockStatus.Length; i++)
        {
            envLockStatus[i] = origEnvLockStatus[i];
        }
    }
    public virtual void  UnlockAll()
    {
        // Loops over the SKU table lengths (41 planes, 6 environments) rather than the status
        // arrays, so those arrays must be at least that long. Each index is also saved to
        // PlayerPrefs.
        for (var i = 0; i < appleSKUPlane.Length; i++)
        {
            this.unlockPlane(i);
        }
        for (var i = 0; i < appleSKUEnvironment.Length; i++)
        {
            this.unlockEnv(i);
        }
    }
    public virtual void  Main()
    {
    }
}


[System.Serializable]
public class Menu : MonoBehaviour
{
    public GUITexture background ;
    public GUITexture buttonOptions ;
    public GUITexture buttonPlay ;
    public GUITexture buttonTutorial ;
    public GUITexture buttonExit ;
    public GUITexture menuLogo ;
    public GUITexture menuPicture ;
    public Alert alert ;
    public Locks locks ;
    public GUITexture buttonRestorePurchases ;
    public bool loadingButtonActive = false;
    public bool popUpActive = false;
    public bool acceptInput = true;
    private bool alwaysTrue = true;
    public GUITexture restoreWaitAlertCancel ;
    public GUITexture restoreWaitAlertOk ;
    public virtual void  Start()
    {
        Resources.UnloadUnusedAssets();
        SetAcceptInput(true);

        // Expects a GameObject named "Locks" carrying the Locks component; Find returns null
        // otherwise and this line throws.
        locks = (Locks) GameObject.Find("Locks").GetComponent(typeof(Locks));
        Game.lastPlaneLocation = false;
        float size = 1;
        // Base unit is 10% of the mean screen dimension. For example, 1280x720 gives (1280 + 720)
        // / 2 * 0.1 = 100 pixels, so buttons are 300x100 with their bottom at 720 * 0.57 = 410.4.
        size = Screen.height + Screen.width;
        size /= 2;
        size*= 0.1f;     //  Menu options size
        float row1 = 1;
        row1 = Screen.height * 0.57f;
        buttonRestorePurchases.gameObject.SetActive(true);
        buttonExit.gameObject.SetActive(true);
            background.pixelInset = new Rect(0,0,Screen.width,Screen.height);
            buttonOptions.pixelInset = new Rect((Screen.width)*0.36f, row1, size*3, size);          // Options
            buttonPlay.pixelInset = new Rect((Screen.width)*0.05f, row1, size*3, size);             // Play
            buttonTutorial.pixelInset = new Rect((Screen.width)*0.67f, row1, size*3, size);         // Help
            buttonExit.pixelInset = new Rect((Screen.width)*0.67f, Screen.height*0.1f, size*3, size);  // Exit
            menuLogo.pixelInset = new Rect((Screen.width)*0.1f, Screen.height*0.7f, size*6, size*1.4f);
            menuPicture.pixelInset = new Rect(Screen.width*0, (Screen.height*0.1f), size*8, size*4.8f);
            // This position is overwritten on the next line; the second inset, near the top right
            // at half button height, is the one that takes effect.
            buttonRestorePurchases.pixelInset = new Rect(Screen.width*0.7f, Screen.height*0.1f, size*3,size*3/6);
        buttonRestorePurchases.pixelInset = new Rect(Screen.width*0.67f, Screen.height*0.9f, size*3,size*3/6);
    }
    public virtual void  Update()
    {
        var touch = new Vector2();
        // Only touches in the Ended phase act, so a press fires on release.
        foreach (Touch i in Input.touches)
        {
            touch = i.position;
            if (i.phase == TouchPhase.Ended)
            {
                // While input is blocked only the alert's Cancel and Ok buttons respond. The break
                // stops checking the remaining touches for this frame.
                if (acceptInput == false)
                {
                    if(restoreWaitAlertCancel.enabled && restoreWaitAlertCancel.HitTest(touch))
                    {
                        SetAcceptInput(true);
                        alert.gameObject.SetActive(false);
                    }
                    else if (restoreWaitAlertOk.enabled && restoreWaitAlertOk.HitTest(touch))
                    {
                        SetAcceptInput(true);
                        alert.gameObject.SetActive(false);
                    }

                    break;
                }
                
                // Checks run in order, so if button areas overlap the earlier one wins; Exit must
                // also be active to respond.
                if (buttonOptions.HitTest(touch))
                    Application.LoadLevel("MenuOptions");
                else if (buttonPlay.HitTest(touch))
                    Application.LoadLevel("MenuEnvironment");
                else if (buttonExit.gameObject.activeInHierarchy && buttonExit.HitTest(touch))
                    Application.Quit();
                else if (buttonTutorial.HitTest(touch))
                    Application.LoadLevel("Tutorial");
                else if(buttonRestorePurchases.HitTest(touch))
                {
                    //  Disable all buttons until restore is complete
                    SetAcceptInput(false);
                    // The alert is deactivated, reset and flagged before reactivation, so Setup
                    // builds the wait dialog from a clean state.
                    alert.gameObject.SetActive(false);
                    alert.Reset();
                    alert.restoreWait = true;
                    alert.Setup();
                    alert.gameObject.SetActive(true);
                    //  Send Restore message to locks/manager
                    locks.GetComponent(typeof(AirplaneStoreKitManager)).SendMessage("RestorePurchases", this.gameObject);
                }
            }
        }
    }
    /// <summary>
    /// Each of the five buttons must carry a HighlightButton component, or the cast result is null
    /// and the assignment throws.
    /// </summary>
    public virtual void  SetAcceptInput(bool @bool)
    {
        acceptInput = @bool;
        ((HighlightButton) buttonPlay.GetComponent(typeof(HighlightButton))).acceptInput = @bool;
        ((HighlightButton) buttonOptions.GetComponent(typeof(HighlightButton))).acceptInput = @bool;
        ((HighlightButton) buttonTutorial.GetComponent(typeof(HighlightButton))).acceptInput = @bool;
        ((HighlightButton) buttonExit.GetComponent(typeof(HighlightButton))).acceptInput = @bool;
        ((HighlightButton) buttonRestorePurchases.GetComponent(typeof(HighlightButton))).acceptInput = @bool;
    }
    /// <summary>
    /// Runs only if the wait alert is still shown, so a restore the user already dismissed shows no
    /// result. After a 6 second delay the success alert replaces it and input stays blocked until
    /// the user dismisses it.
    /// </summary>
    public virtual IEnumerator RestoreFinished()
    {
        if(alert.gameObject.activeInHierarchy)
        {
            yield return new WaitForSeconds(6);
            SetAcceptInput(false);
            alert.gameObject.SetActive(false);
            alert.Reset();
            alert.restoreSuccess = true;
            alert.Setup();
            alert.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Like RestoreFinished but immediate, and it shows the failure alert instead.
    /// </summary>
    public virtual void  RestoreFailed()
    {
        if(alert.gameObject.activeInHierarchy)
        {
            SetAcceptInput(false);
            alert.gameObject.SetActive(false);
            alert.Reset();
            alert.restoreFailed = true;
            alert.Setup();
            alert.gameObject.SetActive(true);
        }
    }
    public virtual void  Main()
    {
    }
}
