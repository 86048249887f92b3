/*
 * Turns a JSON template into Blazor content. The JSON is read with web defaults (camelCase,
 * case-insensitive names) into TemplateData, whose Items are text runs, links or icons chosen by
 * each item's "$type" discriminator. CreateRenderFragment returns a fragment that, each time it
 * renders, asks every item in order to write itself into the render tree. Icons are looked up
 * through the AppIcons held in a shared ProcessingContext.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace GarriLor.Client.Internal;

internal sealed partial class TextTemplateProcessor
{
    /// <summary>
    /// Shared by every call; reusing one options instance lets System.Text.Json cache its type
    /// metadata.
    /// </summary>
    static readonly JsonSerializerOptions SerializerOptions = new(JsonSerializerDefaults.Web);

    readonly ProcessingContext _context;

    public TextTemplateProcessor(AppIcons appIcons)
    {
        // The context is built once per processor, so every fragment it makes resolves icons
        // through the same AppIcons.
        _context = new ProcessingContext { AppIcons = appIcons };
    }

    /// <summary>
    /// Renders a template given as JSON, such as a localized resource.
    /// </summary>
    public RenderFragment CreateRenderFragment(string template)
        => CreateRenderFragment(JsonSerializer.Deserialize<TemplateData>(template, SerializerOptions)!);

    /// <summary>
    /// Items are applied in array order; an empty array renders nothing.
    /// </summary>
    public RenderFragment CreateRenderFragment(TemplateData template) => builder =>
    {
        foreach (var item in template.Items)
        {
            item.Apply(builder, _context);
        }
    };
    
    public sealed class ProcessingContext
    {
        public required AppIcons AppIcons { get; init; }
    }

    public sealed class TemplateData
    {
        /// <summary>
        /// Being required, "items" must appear in the JSON or deserialization throws.
        /// </summary>
        public required ITemplateItem[] Items { get; init; }
    }

    public sealed partial class Text : ITemplateItem
    {
        public required string Value { get; init; }
        
        public bool IsBold { get; init; }

        public void Apply(RenderTreeBuilder builder, ProcessingContext context)
        {
            // The bold and plain branches use different sequence numbers so Blazor's diff can tell
            // the two shapes apart.
            if (IsBold)
            {
                builder.OpenElement(0, "b");
                builder.AddContent(1, Value);
                builder.CloseElement();
            }
            else
            {
                builder.AddContent(2, Value);
            }
        }
    }

    public sealed partial class Link : ITemplateItem
    {
        public required string Href { get; init; }
        
        public string? DisplayValue { get; init; }
        
        public string? Target { get; init; }

        public void Apply(RenderTreeBuilder builder, ProcessingContext context)
        {
            builder.OpenComponent<MudLink>(0);
            builder.AddComponentParameter(1, nameof(MudLink.Href), Href);
            builder.AddComponentParameter(2, nameof(MudLink.Target), Target);
            // Without a DisplayValue the link shows its Href as text.
            builder.AddComponentParameter(3, nameof(MudLink.ChildContent), (RenderFragment)(linkBuilder => linkBuilder.AddContent(4, DisplayValue ?? Href)));
            builder.CloseComponent();
        }
    }

    public sealed partial class AppIcon : ITemplateItem
    {
        public required string IconName { get; init; }
        
        /// <summary>
        /// With no enum converter in the options, the location is read as a number: Left is 0,
        /// Inside 1, Right 2.
        /// </summary>
        public required IconLocation Location { get; init; }
        
        public string? Color { get; init; }

        /// <summary>
        /// Left and Right keep a gap towards the text on the icon's other side; Inside sits in the
        /// text with a small gap on both sides.
        /// </summary>
        public void Apply(RenderTreeBuilder builder, ProcessingContext context)
        {
            var icon = context.AppIcons[IconName];
            builder.OpenComponent<MudIcon>(0);
            builder.AddComponentParameter(1, nameof(MudIcon.Icon), icon.IconData);
            builder.AddComponentParameter(2, nameof(MudIcon.ViewBox), icon.ViewBox);
            // Color, when set, is placed verbatim into the inline CSS after the vertical
            // alignment.
            builder.AddComponentParameter(3, nameof(MudIcon.Style), Color is null ? "vertical-align: middle" : $"vertical-align: middle; color: {Color}");
            // Any number outside the enum, such as 7, falls to the default "mx-1" like Inside.
            builder.AddComponentParameter(4, nameof(MudIcon.Class), Location switch
            {
                IconLocation.Left => "mr-2",
                IconLocation.Right => "ml-2",
                _ => "mx-1",
            });
            builder.CloseComponent();
        }

        public enum IconLocation
        {
            Left,
            Inside,
            Right,
        }
    }

    /// <summary>
    /// The second argument is the "$type" value that selects each class when reading JSON, e.g.
    /// {"$type":"text","value":"Hi"}.
    /// </summary>
    [JsonDerivedType(typeof(Text), "text")]
    [JsonDerivedType(typeof(Link), "link")]
    [JsonDerivedType(typeof(AppIcon), "appIcon")]
    public interface ITemplateItem
    {
        void Apply(RenderTreeBuilder builder, ProcessingContext context);
    }
}
