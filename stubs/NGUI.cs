// Stand-in for the NGUI user-interface package: a label that holds its text and a texture widget
// that can be switched on and off. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UITexture : MonoBehaviour
{
}
