// Stand-in for NGUI's UILabel, a widget; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}
