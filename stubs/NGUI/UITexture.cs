// Stand-in for NGUI's UITexture, a widget; nothing is drawn.
using UnityEngine;

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
    public int width, height;
}
