/*
 * Describes one culture the app offers, as read from JSON, and resolves the matching CultureInfo
 * in its constructor. Equality and hashing use Name alone.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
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
    [JsonIgnore]
    public CultureInfo CultureInfo { get; }

    [JsonConstructor]
    [SetsRequiredMembers]
    public AppCulture(string name, string displayName, string languageName)
    {
        Name = name;
        DisplayName = displayName;
        LanguageName = languageName;
        // GetCultureInfo throws CultureNotFoundException for a name .NET does not recognise, so an
        // unknown culture name fails while the JSON is being deserialized.
        CultureInfo = CultureInfo.GetCultureInfo(name);
    }

    /// <summary>
    /// Two instances with the same Name but different display or language names count as equal.
    /// </summary>
    public bool Equals(AppCulture? other) => other is not null && other.Name == Name;

    public override bool Equals(object? obj) => Equals(obj as AppCulture);

    public override int GetHashCode() => Name.GetHashCode();
}
