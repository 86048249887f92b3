/*
 * Rectangle decoration item that turns its RectangleColor parameter into a fixed CSS rgb() string.
 */
using Microsoft.AspNetCore.Components;

namespace GarriLor.Client.Components.RectangleDecoration;

public partial class RectangleDecorationItem : ComponentBase
{
    [Parameter] public RectangleColor Color { get; set; }

    private string? CssColor
    {
        get
        {
            // Any value outside the five named cases yields null, for example an undefined value
            // cast to RectangleColor.
            return Color switch
            {
                RectangleColor.Red => "rgb(227, 48, 96)",
                RectangleColor.Cyan => "rgb(65, 161, 192)",
                RectangleColor.Orange => "rgb(255, 130, 38)",
                RectangleColor.Purple => "rgb(208, 195, 229)",
                RectangleColor.Lime => "rgb(233, 214, 107)",
                _ => null
            };
        }
    }
}
