// Stand-in for the FS_ShadowSimple blob-shadow script (a third-party asset): it keeps the size and
// settings that the game gives it. Nothing is drawn.
using UnityEngine;

public class FS_ShadowSimple : MonoBehaviour
{
    public float size = 1;
    public float shadowHoverHeight = 0.2f;
    public bool adjustSize = true;

    public void SetSize(float newSize) { size = newSize; }
}
