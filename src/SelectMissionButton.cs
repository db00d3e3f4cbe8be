using UnityEngine;

/// <summary>
/// On a mission row's border: MissionSelect sets the row's plane, route and reward. A tap starts the
/// flight, or opens the unlock alert when the row's plane is locked.
/// </summary>
[System.Serializable]
public class SelectMissionButton : MonoBehaviour
{
    public bool acceptInput = true;
    public GUITexture lockGUITexture;
    public int planeIndex;
    public int takeoffAirport;
    public int destinationAirport;
    public int missionReward;
    public MissionSelect missionSelect;
    public UnlockAlertScript alertBox;

    public virtual void Update()
    {
        if (!acceptInput) return;
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase != TouchPhase.Ended || !guiTexture.HitTest(touch.position)) continue;
            Locks locks = (Locks)GameObject.Find("Locks").GetComponent(typeof(Locks));
            if (locks.IsLocked(planeIndex))
            {
                alertBox.planeIndex = planeIndex;
                alertBox.packIndex = -1;
                alertBox.missionSelect = missionSelect;
                alertBox.Setup();
                alertBox.gameObject.SetActive(true);
                missionSelect.SetAcceptInput(false);
            }
            else
            {
                Settings.planeIndex = planeIndex;
                Game.takeoffAirport = takeoffAirport;
                Game.destinationAirport = destinationAirport;
                Game.missionReward = missionReward;
                missionSelect.loadingPleaseWait.gameObject.SetActive(true);
                Application.LoadLevel("Game");
            }
            return;
        }
    }

    public virtual void Main() {}
}
