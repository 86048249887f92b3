/*
 * Seven named colors for rectangle decorations; Primary, being zero, is the default value.
 */
namespace GarriLor.Client.Components.RectangleDecoration;

public enum RectangleColor
{
    Primary,
    Secondary,
    Red,
    Cyan,
    Orange,
    Purple,
    Lime,
}
