using Microsoft.AspNetCore.Components;

namespace GarriLor.Client.Components.HomePage;

/// <summary>
/// Numbered step card; Number is only displayed, so its order follows the caller.
/// </summary>
public class StartPlayAlgorithmCard : ComponentBase
{
    [Parameter]
    public int Number { get; set; }

    [Parameter]
    public string Name { get; set; } = null!;

    [Parameter]
    public string Description { get; set; } = null!;
}
