using UnityEngine;

/// <summary>
/// The environment select screen: places the environment buttons and switches their input together.
/// </summary>
[System.Serializable]
public class MenuEnvironment : MonoBehaviour
{
    public EnvironmentSelect[] environmentButtons;

    public virtual void Start()
    {
        // factor is a tenth of the mean screen side, as on the other menus; the buttons are 3 by 2
        // units, in two rows of three, so 300x200 px on a 1280x720 screen.
        float factor = (Screen.height + Screen.width) / 2f * 0.1f;
        for (int i = 0; i < environmentButtons.Length; i++)
        {
            float x = Screen.width * (0.05f + 0.32f * (i % 3));
            float y = Screen.height * (i < 3 ? 0.5f : 0.15f);
            environmentButtons[i].guiTexture.pixelInset = new Rect(x, y, factor * 3, factor * 2);
            // Setup places the lock badge from the button's rectangle, so it runs after it is set.
            environmentButtons[i].Setup();
        }
    }

    public virtual void enableButtons(bool enable)
    {
        foreach (EnvironmentSelect button in environmentButtons)
            button.SetAcceptInput(enable);
    }

    public virtual void Main() {}
}
