namespace Jalnovik.IxlaLix.Display;

using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Jalnovik.IxlaLix.Display.Resources;


/// <summary>
/// Renders a themed error state for component-level runtime problems.
/// </summary>
public class ComponentErrorState : ComponentBase
{
    /// <summary>
    /// Gets or sets the primary message title.
    /// </summary>
    [Parameter]
    [Required(AllowEmptyStrings = false)]
    public string Title { get; set; } = StateComponentResource.ComponentErrorState_Title;


    /// <summary>
    /// Gets or sets the primary message body.
    /// </summary>
    [Parameter]
    [Required(AllowEmptyStrings = false)]
    public MarkupString Body { get; set; } = new(StateComponentResource.ComponentErrorState_Body);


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
    /// Gets or sets an optional diagnostic detail line for developer context.
    /// </summary>
    [Parameter]
    public string DiagnosticInfo { get; set; } = string.Empty;


    /// <summary>
    /// Gets or sets the click callback for the primary action.
    /// </summary>
    [Parameter]
    public EventCallback<MouseEventArgs> OnPrimaryButtonClick { get; set; }


    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Forwards to StateComponent with a fixed 100px image width, so callers cannot resize the
        // illustration. The Required attributes on Title and Body are not checked here; a caller
        // that sets an empty Title passes it through unchanged.
        builder.OpenComponent<StateComponent>(0);
        builder.AddComponentParameter(1, "Title", Title);
        builder.AddComponentParameter(2, "Body", Body);
        builder.AddComponentParameter(3, "Image", Image);
        builder.AddComponentParameter(4, "ImageWidth", "100px");
        // The fragment is always passed, even when it renders nothing, so StateComponent always
        // receives a PrimaryActions value.
        builder.AddComponentParameter(5, "PrimaryActions", (RenderFragment)(actions =>
        {
            // The button appears only when there is both a click handler and a non-blank label. A
            // label without a handler, or a handler without a label, renders no button.
            if (OnPrimaryButtonClick.HasDelegate && !string.IsNullOrWhiteSpace(PrimaryButtonLabel))
            {
                actions.OpenComponent<MudButton>(6);
                // Rewrapping the callback with this as receiver makes this component re-render
                // after the parent's handler completes.
                actions.AddComponentParameter(7, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnPrimaryButtonClick));
                actions.AddComponentParameter(8, "Variant", Variant.Outlined);
                actions.AddComponentParameter(9, "Color", Color.Default);
                actions.AddComponentParameter(10, "Class", "mt-3");
                actions.AddComponentParameter(11, "StartIcon", PrimaryButtonIcon);
                actions.AddComponentParameter(12, "ChildContent", (RenderFragment)(content => content.AddContent(13, PrimaryButtonLabel)));
                actions.CloseComponent();
            }
        }));
        // The diagnostic line is shown only when DiagnosticInfo has non-whitespace text. Otherwise
        // the footnote fragment renders nothing.
        builder.AddComponentParameter(14, "FootNote", (RenderFragment)(footNote =>
        {
            if (!string.IsNullOrWhiteSpace(DiagnosticInfo))
            {
                // Sequence numbers must stay fixed per call site. They continue from the action
                // fragment, so renumbering one fragment needs no change to the other.
                footNote.OpenComponent<MudText>(15);
                footNote.AddComponentParameter(16, "Typo", Typo.caption);
                footNote.AddComponentParameter(17, "Color", Color.Secondary);
                footNote.AddComponentParameter(18, "Align", Align.Center);
                footNote.AddComponentParameter(19, "Class", "mt-5");
                footNote.AddComponentParameter(20, "ChildContent", (RenderFragment)(content => content.AddContent(21, DiagnosticInfo)));
                footNote.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }
}
