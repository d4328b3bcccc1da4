// Stand-in for NGUI's UILabel (a text widget): holds the values the code sets; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public enum Overflow { ResizeHeight }

    public int width;
    public Overflow overflowMethod;
    public string text;
}
