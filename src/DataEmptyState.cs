namespace Jalnovik.IxlaLix.Display;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Jalnovik.IxlaLix.Display.Resources;


/// <summary>
/// Renders a themed empty state for list, dashboard, and other data-oriented views.
/// </summary>
public class DataEmptyState : ComponentBase
{
    /// <summary>
    /// Gets or sets the primary message title.
    /// </summary>
    [Parameter]
    public string Title { get; set; } = StateComponentResource.DataEmptyState_Title;


    /// <summary>
    /// Gets or sets the primary message body.
    /// </summary>
    [Parameter]
    public MarkupString Body { get; set; } = new(StateComponentResource.DataEmptyState_Body);


    /// <summary>
    /// Gets or sets the illustration source.
    /// </summary>
    [Parameter]
    public string Image { get; set; } = string.Empty;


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


    /// <summary>
    /// Gets or sets the click callback for the primary action.
    /// </summary>
    [Parameter]
    public EventCallback<MouseEventArgs> OnPrimaryButtonClick { get; set; }


    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // This matches ComponentErrorState but has no footnote. Title and Body have no Required
        // attributes here, so they may be overridden with empty values.
        builder.OpenComponent<StateComponent>(0);
        builder.AddComponentParameter(1, "Title", Title);
        builder.AddComponentParameter(2, "Body", Body);
        builder.AddComponentParameter(3, "Image", Image);
        builder.AddComponentParameter(4, "ImageWidth", "100px");
        // The fragment is always supplied. It renders nothing unless the condition inside holds.
        builder.AddComponentParameter(5, "PrimaryActions", (RenderFragment)(actions =>
        {
            // Both a handler and a non-blank label are needed. Either one alone renders no button.
            if (OnPrimaryButtonClick.HasDelegate && !string.IsNullOrWhiteSpace(PrimaryButtonLabel))
            {
                actions.OpenComponent<MudButton>(6);
                // The callback is rebound to this component as receiver so that it re-renders
                // after the click is handled.
                actions.AddComponentParameter(7, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnPrimaryButtonClick));
                actions.AddComponentParameter(8, "Variant", Variant.Outlined);
                actions.AddComponentParameter(9, "Color", Color.Default);
                actions.AddComponentParameter(10, "Class", "mt-3");
                actions.AddComponentParameter(11, "StartIcon", PrimaryButtonIcon);
                actions.AddComponentParameter(12, "ChildContent", (RenderFragment)(content => content.AddContent(13, PrimaryButtonLabel)));
                actions.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }
}
