using UnityEngine;

/// <summary>
/// The main menu's pop-up for restoring purchases: Menu sets one flag, then calls Setup.
/// </summary>
[System.Serializable]
public class Alert : MonoBehaviour
{
    public GUIText message;
    public GUITexture buttonOk;
    public GUITexture buttonCancel;

    public bool restoreWait = false;
    public bool restoreSuccess = false;
    public bool restoreFailed = false;

    public virtual void Reset()
    {
        restoreWait = false;
        restoreSuccess = false;
        restoreFailed = false;
    }

    public virtual void Setup()
    {
        if (restoreWait)
            message.text = "Contacting the store, please wait...";
        else if (restoreSuccess)
            message.text = "Your purchases have been restored.";
        else if (restoreFailed)
            message.text = "Your purchases could not be restored. Please try again later.";
        // Cancel is offered only while waiting for the store; Ok closes a result.
        buttonCancel.enabled = restoreWait;
        buttonOk.enabled = !restoreWait;
    }

    public virtual void Main() {}
}
