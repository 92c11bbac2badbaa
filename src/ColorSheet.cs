using UnityEngine;

/// <summary>
/// Turns colour names and "#RRGGBB" strings into colours.
/// </summary>
public class ColorSheet : MonoBehaviour
{
    public static ColorSheet instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// White when the name is unknown.
    /// </summary>
    public Color StringToColor(string colorName)
    {
        Color color;
        if (ColorUtility.TryParseHtmlString(colorName, out color))
        {
            return color;
        }
        return Color.white;
    }
}
