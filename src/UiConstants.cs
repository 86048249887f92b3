/*
 * Shared UI constants: CSS class names for side and vertical page padding, and fixed external
 * links to two map services and a phone call.
 */
namespace GarriLor.Client;

public static class UiConstants
{
    public const string DefaultSidePaddingClass = "page-side-padding";
    public const string DefaultYPaddingClass = "page-y-padding";
    public const string GoogleAddressLink = "https://maps.app.goo.gl/examplePlace";
    public const string YandexAddressLink = "https://yandex.com/maps/-/examplePlace";
    public const string PhoneLink = "tel:+995000000000";
}
