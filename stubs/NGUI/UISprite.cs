// Stand-in for NGUI's UISprite, a widget; nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName;
}
