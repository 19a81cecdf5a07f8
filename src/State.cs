namespace Jalnovik.IxlaLix.Display;

using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;


/// <summary>
/// Renders a status message with optional calls to action.
/// </summary>
public class State : ComponentBase
{
    /// <summary>
    /// Gets or sets the primary message title for the status update.
    /// </summary>
    [Parameter]
    [Required(AllowEmptyStrings = false)]
    public string Title { get; set; }


    /// <summary>
    /// Gets or sets the primary message body for the status update.
    /// </summary>
    [Parameter]
    public MarkupString Body { get; set; }


    /// <summary>
    /// Gets or sets the image URL for the state.
    /// </summary>
    [Parameter]
    public string Image { get; set; } = string.Empty;


    /// <summary>
    /// Gets or sets the width of the image.
    /// </summary>
    [Parameter]
    public string ImageWidth { get; set; }


    /// <summary>
    /// Gets or sets the label for the primary action.
    /// </summary>
    [Parameter]
    public string PrimaryButtonOneLabel { get; set; } = string.Empty;


    /// <summary>
    /// Gets or sets the icon for the primary action.
    /// </summary>
    [Parameter]
    public string PrimaryButtonOneIcon { get; set; } = string.Empty;


    /// <summary>
    /// Gets or sets the callback executed when the primary action is clicked.
    /// </summary>
    [Parameter]
    public EventCallback<MouseEventArgs> OnPrimaryButtonOneClick { get; set; }


    /// <summary>
    /// Gets or sets the label for the second primary action.
    /// </summary>
    [Parameter]
    public string PrimaryButtonTwoLabel { get; set; } = string.Empty;


    /// <summary>
    /// Gets or sets the icon for the second primary action.
    /// </summary>
    [Parameter]
    public string PrimaryButtonTwoIcon { get; set; } = string.Empty;


    /// <summary>
    /// Gets or sets the callback executed when the second primary action is clicked.
    /// </summary>
    [Parameter]
    public EventCallback<MouseEventArgs> OnPrimaryButtonTwoClick { get; set; }


    /// <summary>
    /// Gets or sets the URL to the supplementary link.
    /// </summary>
    [Parameter]
    public string SupplementaryLinkHref { get; set; } = string.Empty;


    /// <summary>
    /// Gets or sets the label for the supplementary link.
    /// </summary>
    [Parameter]
    public string SupplementaryLinkLabel { get; set; } = string.Empty;


    /// <summary>
    /// Gets or sets a value indicating whether the state is still loading.
    /// </summary>
    [Parameter]
    public bool IsLoading { get; set; }


    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Title has no default and Required is not enforced here, so an unset Title is passed
        // through as null. ImageWidth is also passed through as given, including null.
        builder.OpenComponent<StateComponent>(0);
        builder.AddComponentParameter(1, "Title", Title);
        builder.AddComponentParameter(2, "Body", Body);
        builder.AddComponentParameter(3, "Image", Image);
        builder.AddComponentParameter(4, "ImageWidth", ImageWidth);
        builder.AddComponentParameter(5, "PrimaryActions", (RenderFragment)(actions =>
        {
            // Each button needs both a handler and a non-blank label. Either button can render
            // without the other, and when both render, button one comes first.
            if (OnPrimaryButtonOneClick.HasDelegate && !string.IsNullOrWhiteSpace(PrimaryButtonOneLabel))
            {
                actions.OpenComponent<MudButton>(6);
                // The callback is rebound to this component so that it re-renders after the
                // parent's handler runs.
                actions.AddComponentParameter(7, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnPrimaryButtonOneClick));
                actions.AddComponentParameter(8, "Variant", Variant.Outlined);
                actions.AddComponentParameter(9, "Color", Color.Default);
                actions.AddComponentParameter(10, "Class", "mt-3");
                actions.AddComponentParameter(11, "StartIcon", PrimaryButtonOneIcon);
                actions.AddComponentParameter(12, "ChildContent", (RenderFragment)(content => content.AddContent(13, PrimaryButtonOneLabel)));
                actions.CloseComponent();
            }

            // Sequence numbers 14 to 21 are distinct from button one's 6 to 13. That lets the diff
            // match each button separately when only one of them toggles.
            if (OnPrimaryButtonTwoClick.HasDelegate && !string.IsNullOrWhiteSpace(PrimaryButtonTwoLabel))
            {
                actions.OpenComponent<MudButton>(14);
                actions.AddComponentParameter(15, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnPrimaryButtonTwoClick));
                actions.AddComponentParameter(16, "Variant", Variant.Outlined);
                actions.AddComponentParameter(17, "Color", Color.Default);
                actions.AddComponentParameter(18, "Class", "mt-3");
                actions.AddComponentParameter(19, "StartIcon", PrimaryButtonTwoIcon);
                actions.AddComponentParameter(20, "ChildContent", (RenderFragment)(content => content.AddContent(21, PrimaryButtonTwoLabel)));
                actions.CloseComponent();
            }
        }));
        // Like the buttons, the link needs both a non-blank Href and a non-blank label.
        builder.AddComponentParameter(22, "SecondaryActions", (RenderFragment)(links =>
        {
            if (!string.IsNullOrWhiteSpace(SupplementaryLinkHref) && !string.IsNullOrWhiteSpace(SupplementaryLinkLabel))
            {
                links.OpenComponent<MudLink>(23);
                links.AddComponentParameter(24, "Href", SupplementaryLinkHref);
                links.AddComponentParameter(25, "Typo", Typo.body2);
                links.AddComponentParameter(26, "Class", "mt-2");
                links.AddComponentParameter(27, "ChildContent", (RenderFragment)(content => content.AddContent(28, SupplementaryLinkLabel)));
                links.CloseComponent();
            }
        }));
        // The spinner is indeterminate and sits in the footnote, so it appears below the actions.
        // IsLoading does not hide the title, body or buttons.
        builder.AddComponentParameter(29, "FootNote", (RenderFragment)(footNote =>
        {
            if (IsLoading)
            {
                footNote.OpenComponent<MudProgressCircular>(30);
                footNote.AddComponentParameter(31, "Color", Color.Default);
                footNote.AddComponentParameter(32, "Size", Size.Small);
                footNote.AddComponentParameter(33, "Indeterminate", true);
                footNote.AddComponentParameter(34, "Class", "mt-5");
                footNote.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }
}
