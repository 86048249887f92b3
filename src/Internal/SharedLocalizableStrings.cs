/*
 * Gives components texts shared by many pages from one localizer. They are available by key
 * through the indexer, or as named properties whose keys are the English text.
 */
using Microsoft.Extensions.Localization;

namespace GarriLor.Client.Internal;

internal sealed class SharedLocalizableStrings
{
    public SharedLocalizableStrings(IStringLocalizer<SharedLocalizableStrings> localizer)
    {
        _localizer = localizer;
    }

    /// <summary>
    /// Converts the LocalizedString to its value. The standard localizer returns the key itself
    /// when no resource matches.
    /// </summary>
    public string this[string key]
    {
        get
        {
            return _localizer[key];
        }
    }

    public string BookingDuration => _localizer["Booking duration"];

    public string Day => _localizer["day"];

    public string Price => _localizer["Price"];

    public string Select => _localizer["Select"];

    public string Confirm => _localizer["Confirm"];

    public string Prepayment => _localizer["Prepayment"];

    /// <summary>
    /// The key "On-Visit" differs from the property name; the key is what must match the resource
    /// file.
    /// </summary>
    public string OnVisitPayment => _localizer["On-Visit"];

    public string TotalAmount => _localizer["Total amount"];

    public string ContactName => _localizer["Contact Name"];

    public string Email => _localizer["Email"];

    public string Phone => _localizer["Phone"];

    /// <summary>
    /// The Verb suffix is only in the property name; the key is just "Pay", as with "Cancel" below.
    /// </summary>
    public string PayVerb => _localizer["Pay"];

    public string CancelVerb => _localizer["Cancel"];

    public string Yes => _localizer["Yes"];

    public string No => _localizer["No"];

    public string ContactUsVerb => _localizer["Contact Us"];

    private IStringLocalizer<SharedLocalizableStrings> _localizer;
}
