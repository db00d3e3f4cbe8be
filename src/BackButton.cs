using UnityEngine;

/// <summary>
/// A menu's back button: a tap on its texture loads the scene named in levelName, while it accepts
/// input.
/// </summary>
[System.Serializable]
public class BackButton : MonoBehaviour
{
    public string levelName;
    public bool acceptInput = true;

    public virtual void SetAcceptInput(bool accept)
    {
        acceptInput = accept;
    }

    public virtual void Update()
    {
        if (!acceptInput) return;
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position))
                Application.LoadLevel(levelName);
        }
    }

    public virtual void Main() {}
}
