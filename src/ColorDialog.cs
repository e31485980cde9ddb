using UnityEngine;

public class ColorDialog : MonoBehaviour
{
    /// <summary>
    /// Reads "#RRGGBB"; a string that is not a colour gives white.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        Color color;
        if (ColorUtility.TryParseHtmlString(hex, out color))
        {
            return color;
        }
        return Color.white;
    }

    public static string ColorToHex(Color color)
    {
        return "#" + ToByte(color.r).ToString("X2") + ToByte(color.g).ToString("X2") + ToByte(color.b).ToString("X2");
    }

    private static int ToByte(float value)
    {
        return (int)Mathf.Clamp(Mathf.Round(value * 255), 0, 255);
    }
}
