namespace GarriLor.Client.Options;

/// <summary>
/// The "Resources" section of the settings: the names of the cultures the site is offered in.
/// </summary>
public sealed class ResourceOptions
{
    public const string SectionName = "Resources";

    public string[] SupportedCultures { get; set; } = [];
}
