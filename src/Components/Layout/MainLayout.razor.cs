/*
 * Main application layout that builds the MudBlazor theme and culture-dependent typography. It
 * also loads the working time zone. The dark palette is fixed once in the constructor. Font
 * families are chosen from the current UI culture, and the typography is rebuilt in full each time
 * a typography property is read. The time zone is fetched through LongOperationExecutor, with a
 * zero-offset fallback if the fetch fails.
 */
using System.Globalization;
using MudBlazor;
using Microsoft.AspNetCore.Components;
using System.Net.Http.Json;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Internal;
using BpmServices.Contracts;
using Microsoft.AspNetCore.Components.Web;

namespace GarriLor.Client.Components.Layout;

public partial class MainLayout : LayoutComponentBase
{
    public MainLayout()
    {
        // Only PaletteDark is set, so the light palette keeps MudBlazor's defaults. The
        // eight-digit hex values carry an alpha channel after the RGB part.
        _theme = new MudTheme
        {
            PaletteDark = new PaletteDark
            {
                TextPrimary = "#FFFFFFFF",
                TextSecondary = "#B5B5BB",
                ActionDefault = "#EBEBEF",
                ActionDisabled = "#56565E",
                ActionDisabledBackground = "#333338",
                Dark = "#26262B",
                DarkLighten = "#29292E",
                DarkContrastText = "#EBEBEF",
                Background = "#111115",
                BackgroundGray = "#1E1E22",
                Surface = "#29292E",
                AppbarBackground = "#111115",
                AppbarText = "#EBEBEF",
                DrawerBackground = "#111115",
                DrawerText = "#EBEBEF",
                DrawerIcon = "#EBEBEF",
                Primary = "#BDF04E",
                PrimaryContrastText = "#333338",
                Secondary = "#FFB500",
                SecondaryContrastText = "#333338",
                Info = "#00B2FF",
                Success = "#04B851",
                Warning = "#FF9533",
                Error = "#D73535",
                Tertiary = "#800000",
                LinesDefault = "#333338",
                LinesInputs = "#56565E",
                TableLines = "#3A3A3E",
                TableStriped = "#212125",
                TableHover = "#333338",
                DividerLight = "#EBEBEF4D",
                Divider = "#EBEBEF1F",
                OverlayDark = "#00000099",
                OverlayLight = "#FFFFFF01",
            }
        };
    }
    
    /// <summary>
    /// Built once per layout instance and never replaced, so palette changes need a new layout
    /// instance.
    /// </summary>
    private readonly MudTheme _theme;

    /// <summary>
    /// Breakpoint supplied by an ancestor component through a cascading value.
    /// </summary>
    [CascadingParameter] public Breakpoint Breakpoint { get; set; }
    /// <summary>
    /// Init-only, so it can be set only in an object initializer or a derived constructor; it stays
    /// false otherwise.
    /// </summary>
    protected bool IsEmptyLayout { get; init; }
    /// <summary>
    /// The English UI gets Poppins first; the system-ui and sans-serif entries are fallbacks in CSS
    /// order.
    /// </summary>
    private static readonly string[] FontFamilyEn = ["Poppins", "system-ui", "sans-serif"];
    private static readonly string[] FontFamilyOther = ["system-ui", "sans-serif"];

    /// <summary>
    /// Buttons and the Default style use a separate condensed face in English, with the same
    /// fallbacks.
    /// </summary>
    private static readonly string[] ButtonsFontFamilyEn = ["Roboto Condensed", "system-ui", "sans-serif"];
    private static readonly string[] ButtonsFontFamilyOther = ["system-ui", "sans-serif"];

    /// <summary>
    /// The match is exact, so "en" picks the English fonts while "en-US" or "en-GB" fall through to
    /// the system font list.
    /// </summary>
    private string[] FontFamily => CultureInfo.CurrentUICulture.Name == "en" ? FontFamilyEn : FontFamilyOther;
    private string[] ButtonsFontFamily => CultureInfo.CurrentUICulture.Name == "en" ? ButtonsFontFamilyEn : ButtonsFontFamilyOther;

    /// <summary>
    /// Each read builds a new Typography object, so it reflects the UI culture at that moment
    /// rather than at construction. Default takes the button font list, not the heading list, so
    /// unstyled text matches buttons.
    /// </summary>
    private Typography DesktopTypography => new()
    {
        Default = new()
        {
            FontFamily = ButtonsFontFamily
        },
        H1 = new H1
        {
            FontFamily = FontFamily,
            FontSize = "3.75rem",
            FontWeight = 700,
            LineHeight = 1.17,
        },
        H2 = new H2
        {
            FontFamily = FontFamily,
            FontSize = "3rem",
            FontWeight = 600,
            LineHeight = 1.2,
        },
        H3 = new H3
        {
            FontFamily = FontFamily,
            FontSize = "2.25rem",
            FontWeight = 600,
            LineHeight = 1.22,
        },
        H4 = new H4
        {
            FontFamily = FontFamily,
            FontSize = "1.875rem",
            FontWeight = 600,
            LineHeight = 1.27,
        },
        H5 = new H5
        {
            FontFamily = FontFamily,
            FontSize = "1.5rem",
            FontWeight = 600,
            LineHeight = 1.33,
        },
        H6 = new H6
        {
            FontFamily = FontFamily,
            FontSize = "1.25rem",
            FontWeight = 600,
            LineHeight = 1.4,
        },
        Body1 = new Body1
        {
            FontFamily = FontFamily,
            FontSize = "1.125rem",
            FontWeight = 400,
            LineHeight = 1.78,
        },
        Body2 = new Body2
        {
            FontFamily = FontFamily,
            FontSize = "1rem",
            FontWeight = 400,
            LineHeight = 1.65
        },
        Button = new Button
        {
            FontFamily = ButtonsFontFamily,
            FontSize = "1rem",
            FontWeight = 600,
            LineHeight = 1,
        },
        Overline = new Overline()
        {
            FontFamily = FontFamily,
        },
        Caption = new Caption()
        {
            FontFamily = FontFamily,
        },
        Subtitle1 = new Subtitle1()
        {
            FontFamily = FontFamily,
        },
        Subtitle2 = new Subtitle2()
        {
            FontFamily = FontFamily,
        }
    };

    /// <summary>
    /// Same structure as the desktop set with smaller sizes and identical weights and line heights.
    /// For example, H1 drops from 3.75rem to 3rem, and Body1 from 1.125rem to 1rem; with a 16px
    /// root, Body1 goes from 18px to 16px.
    /// </summary>
    private Typography MobileTypography => new()
    {
        Default = new()
        {
            FontFamily = ButtonsFontFamily
        },
        H1 = new H1
        {
            FontFamily = FontFamily,
            FontSize = "3rem",
            FontWeight = 700,
            LineHeight = 1.17,
        },
        H2 = new H2
        {
            FontFamily = FontFamily,
            FontSize = "2.5rem",
            FontWeight = 600,
            LineHeight = 1.2,
        },
        H3 = new H3
        {
            FontFamily = FontFamily,
            FontSize = "1.875rem",
            FontWeight = 600,
            LineHeight = 1.22,
        },
        H4 = new H4
        {
            FontFamily = FontFamily,
            FontSize = "1.563rem",
            FontWeight = 600,
            LineHeight = 1.27,
        },
        H5 = new H5
        {
            FontFamily = FontFamily,
            FontSize = "1.25rem",
            FontWeight = 600,
            LineHeight = 1.33,
        },
        H6 = new H6
        {
            FontFamily = FontFamily,
            FontSize = "1.125rem",
            FontWeight = 600,
            LineHeight = 1.4,
        },
        Body1 = new Body1
        {
            FontFamily = FontFamily,
            FontSize = "1rem",
            FontWeight = 400,
            LineHeight = 1.78,
        },
        Body2 = new Body2
        {
            FontFamily = FontFamily,
            FontSize = "0.875rem",
            FontWeight = 400,
            LineHeight = 1.65
        },
        Button = new Button
        {
            FontFamily = ButtonsFontFamily,
            FontSize = "0.875rem",
            FontWeight = 600,
            LineHeight = 1,
        },
        Overline = new Overline()
        {
            FontFamily = FontFamily,
        },
        Caption = new Caption()
        {
            FontFamily = FontFamily,
        },
        Subtitle1 = new Subtitle1()
        {
            FontFamily = FontFamily,
        },
        Subtitle2 = new Subtitle2()
        {
            FontFamily = FontFamily,
        }
    };

    /// <summary>
    /// Holds the ErrorBoundary instance; it stays null until one is assigned to it.
    /// </summary>
    private ErrorBoundary? _errorBoundary;

    /// <summary>
    /// Null until InitializeInternal completes, so anything reading it earlier must handle null.
    /// </summary>
    private WorkingTimeZoneDto? _workingTimeZone;
    [Inject] private LoaderOverlayService LoaderOverlayService { get; set; }
    [Inject] private ICultureService CultureService { get; set; }
    [Inject] private IWorkingCalendarService WorkingCalendarService { get; set; }
    
    [Inject] private LongOperationExecutor LongOperationExecutor { get; set; }
    
    [Inject] private ErrorPresenter ErrorPresenter { get; set; }
    private async Task InitializeInternal()
    {
        // On error the executor returns the supplied default, a zero-offset time zone, so the
        // field is set even when the lookup fails.
        _workingTimeZone = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(GetWorkingTimeZone, new WorkingTimeZoneDto(TimeSpan.Zero));
    }
}
