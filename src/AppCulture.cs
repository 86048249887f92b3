using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Text.Json.Serialization;

namespace GarriLor.Client;

public sealed partial class AppCulture : IEquatable<AppCulture>
{
    [Required]
    public required string Name { get; init; }
    [Required]
    public required string DisplayName { get; init; }
    [Required]
    public required string LanguageName { get; init; }
    /// <summary>
    /// Only the three name strings go through JSON; CultureInfo is excluded from serialization.
    /// </summary>
    [JsonIgnore]
    public CultureInfo CultureInfo { get; }
}
