namespace Jalnovik.IxlaLix.Display;

using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using Jalnovik.IxlaLix.Display.Resources;


/// <summary>
/// Renders a themed not-found state for unmatched routes.
/// </summary>
public class RouteNotFoundState : ComponentBase
{
    /// <summary>
    /// Gets or sets the primary message title.
    /// </summary>
    [Parameter]
    [Required(AllowEmptyStrings = false)]
    public string Title { get; set; } = StateComponentResource.ApplicationRouteNotFoundState_Title;


    /// <summary>
    /// Gets or sets the primary message body.
    /// </summary>
    [Parameter]
    [Required(AllowEmptyStrings = false)]
    public MarkupString Body { get; set; } = new(StateComponentResource.ApplicationRouteNotFoundState_Body);


    /// <summary>
    /// Gets or sets the illustration source.
    /// </summary>
    [Parameter]
    public string Image { get; set; } = string.Empty;


    /// <summary>
    /// Gets or sets the optional primary action href.
    /// </summary>
    [Parameter]
    public string PrimaryButtonHref { get; set; } = string.Empty;


    /// <summary>
    /// Gets or sets the primary action label.
    /// </summary>
    [Parameter]
    public string PrimaryButtonLabel { get; set; } = string.Empty;


    /// <summary>
    /// Gets or sets the primary action icon.
    /// </summary>
    [Parameter]
    public string PrimaryButtonIcon { get; set; } = string.Empty;


    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // No ImageWidth is passed, so StateComponent decides the image size, unlike the data and
        // error states.
        builder.OpenComponent<StateComponent>(0);
        builder.AddComponentParameter(1, "Title", Title);
        builder.AddComponentParameter(2, "Body", Body);
        builder.AddComponentParameter(3, "Image", Image);
        builder.AddComponentParameter(4, "PrimaryActions", (RenderFragment)(actions =>
        {
            // The button navigates by Href rather than by a click callback. It appears only when
            // both Href and label are non-blank; an icon alone never renders a button.
            if (!string.IsNullOrWhiteSpace(PrimaryButtonHref) && !string.IsNullOrWhiteSpace(PrimaryButtonLabel))
            {
                actions.OpenComponent<MudButton>(5);
                // Because Href is set, MudButton renders a link, so navigation works without any
                // handler wired by the caller.
                actions.AddComponentParameter(6, "Href", PrimaryButtonHref);
                actions.AddComponentParameter(7, "Variant", Variant.Outlined);
                actions.AddComponentParameter(8, "Color", Color.Default);
                actions.AddComponentParameter(9, "Class", "mt-3");
                actions.AddComponentParameter(10, "StartIcon", PrimaryButtonIcon);
                actions.AddComponentParameter(11, "ChildContent", (RenderFragment)(content => content.AddContent(12, PrimaryButtonLabel)));
                actions.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }
}
