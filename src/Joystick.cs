using UnityEngine;

/// <summary>
/// An on-screen stick on a GUITexture. position (each axis -1..1, the texture's edge is 1) follows
/// a touch that began on the texture, and stays where it was left when the touch ends, like a lever.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class Joystick : MonoBehaviour
{
    public Vector2 position;
    private int fingerId = -1;

    public virtual void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
                fingerId = touch.fingerId;
            if (touch.fingerId != fingerId) continue;
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                fingerId = -1;
                continue;
            }
            Rect rect = guiTexture.GetScreenRect();
            position.x = Mathf.Clamp((touch.position.x - rect.x - rect.width / 2) / (rect.width / 2), -1, 1);
            position.y = Mathf.Clamp((touch.position.y - rect.y - rect.height / 2) / (rect.height / 2), -1, 1);
        }
    }

    // (0, -1) is no throttle: PlaneMovement.getThrottle maps -1..1 to 0..maxSpeed.
    public virtual void Stop()
    {
        position = new Vector2(0, -1);
    }

    public virtual void Main() {}
}
