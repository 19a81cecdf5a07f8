using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using System.ComponentModel.DataAnnotations;

namespace Jalnovik.IxlaLix.Display;

/// <summary>
/// A Dialog for Announcements, typically presented at the application start behind global navigation, with an optional
/// Remember Me checkbox and the capacity to annotate on a 'take this action' button. 
/// </summary>
public class AnnouncementDialog : InformationDialog
{
    /// <summary>
    /// Handler for the checkbox's ValueChanged. It ignores the value passed in and flips
    /// IsRemembered, so it relies on each change event being the opposite of the current state.
    /// </summary>
    private async Task OnRememberChangedAsync()
    {
        // The local state is updated before the callback, so the caller receives the new value and
        // the next render shows it.
        IsRemembered = !IsRemembered;

        // The caller learns the checkbox state only through this callback. With no RememberChecked
        // delegate bound, InvokeAsync does nothing and the value stays inside the dialog.
        await RememberChecked.InvokeAsync(IsRemembered).ConfigureAwait(false);
    }

    /// <summary>
    /// Html id applied to the element wrapping the dialog.
    /// </summary>
    [Parameter]
    public string Id { get; set; } = null!;

    /// <summary>
    /// An image uri to set an image at the top of the dialog
    /// </summary>
    [Parameter]
    public Uri Image { get; set; } = null!;

    /// <summary>
    /// Css class to apply to the Image <see cref="MudImage"/> on the dialog.
    /// </summary>
    [Parameter]
    public string ClassImage { get; set; } = null!;

    /// <summary>
    /// Label text to use for the Remember Me checkbox. Defaults to "Do not show again"
    /// </summary>
    [Parameter, EditorRequired]
    public string RememberedLabel { get; set; } = "Do not show again";

    /// <summary>
    /// Max Width of the Dialog.
    /// </summary>
    [Parameter]
    public MaxWidth MaxWidth { get; set; } = MaxWidth.Small;

    /// <summary>
    /// Whether to support clicking the backdrop to close the dialog
    /// </summary>
    /// <remarks>
    /// Overridden internally by a binding to <see cref="CloseButton"/> set during initialization to ensure this
    /// does not conflict with close button placement.
    /// </remarks>
    [Parameter]
    public bool BackdropClick { get; set; } = true;

    /// <summary>
    /// Bound field to inform the caller whether the checkbox has been checked.
    /// </summary>
    [Parameter]
    public bool IsRemembered { get; set; }

    /// <summary>
    /// Whether to use left/right buttons instead of right-justified
    /// </summary>
    [Parameter]
    public bool LeftToRight { get; set; }

    /// <summary>
    /// The type of content to display - Markdown or Text (markdown is presented with Dense typography to match 
    /// Text display dimensionality)
    /// </summary>
    [Parameter]
    public ContentType ContentType { get; set; } = ContentType.Text;

    /// <summary>
    /// Whether the dialog is shown in full screen mode <see cref="MudDialog.FullScreen"/>
    /// </summary>
    [Parameter]
    public bool FullScreen { get; set; }

    /// <summary>
    /// Whether to show a Cancel button to close the dialog
    /// </summary>
    [Parameter]
    public bool CloseButton { get; set; }

    /// <summary>
    /// Whether the dialog has a fixed Header & Footer with a scrolling body
    /// </summary>
    [Parameter]
    public bool HeaderFooterFixed { get; set; }

    /// <summary>
    /// Whether to offer closing the dialog via the ESC key
    /// </summary>
    /// <remarks>
    /// This is only supported if <see cref="CloseButton"/> is defined to ensure a means of simple escape for those using
    /// mouse input or AT devices that provide keyboard replication
    /// </remarks>
    [Parameter]
    public bool CloseOnEscapeKey { get; set; }

    /// <summary>
    /// Present a 'Remember Me' checkbox that allows users to not show them this Dialog in the future. This manifests as
    /// as boolean call back to the caller representing the state of the checkbox
    /// </summary>
    [Parameter]
    public bool IsDisplayRememberedCheckbox { get; set; }

    /// <summary>
    /// No header section and the title text
    /// </summary>
    [Parameter]
    public bool NoHeader { get; set; }

    /// <summary>
    /// A callback from the checkbox internal to the dialog persisted in <see cref="IsRemembered"/> so that the caller
    /// can act appropriately - this is exposed so that the caller can do work, for example save the state to a local database in
    /// StateContainer mode.
    /// </summary>
    [Parameter]
    public EventCallback<bool> RememberChecked { get; set; }

    /// <summary>
    /// Runs once, before the first render, so later changes to CloseButton, MaxWidth, FullScreen or
    /// NoHeader do not rebuild DialogOptions.
    /// </summary>
    protected override void OnInitialized()
    {
        // style based on presence of pseudo-actions
        if (CloseButton)
        {
            // Align to close button
            BackdropClick = true;
            // Backdrop click and the escape key follow CloseButton: when a visible close button
            // exists, both other ways of closing are enabled too.
            CloseOnEscapeKey = true;
        }
        else
        {
            // Align to no close button
            BackdropClick = false;
            // Without a close button the dialog can only be dismissed by its own content, so
            // caller values for BackdropClick and CloseOnEscapeKey are overwritten here.
            CloseOnEscapeKey = false;
        }

        // This replaces any DialogOptions passed by the caller. The inherited OnParametersSetAsync
        // runs after OnInitialized and applies these options through SetOptionsAsync.
        DialogOptions = new DialogOptions()
        {
            MaxWidth = MaxWidth,
            FullWidth = true,
            BackdropClick = BackdropClick,
            CloseOnEscapeKey = CloseOnEscapeKey,
            FullScreen = FullScreen,
            CloseButton = false, // presentation set by this component; seems a closebutton on internal dialog causes problems
            NoHeader = NoHeader
        };
    }
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // pa-0 is just because handling padding locally felt sensible for this.
        __builder.OpenElement(0, "div");
        // Blazor omits an attribute whose value is null, so the wrapper has no id unless Id is
        // set.
        __builder.AddAttribute(1, "id", Id);
        __builder.OpenComponent<MudBlazor.MudDialog>(2);
        __builder.AddComponentParameter(3, "ContentClass", "pa-0");
        // Padding on the actions area is removed only when there is no close button, because the
        // actions area is then empty.
        __builder.AddComponentParameter(4, "ActionsClass", CloseButton ? "" : "pa-0");
        __builder.AddAttribute(5, "TitleContent", (RenderFragment)(title =>
        {
                title.OpenComponent<MudText>(6);
                // The title uses h1 semantics for the document outline but is styled at h5 size.
                title.AddComponentParameter(7, "Typo", Typo.h1);
                title.AddComponentParameter(8, "Class", "mud-typography-h5");
                title.AddAttribute(9, "ChildContent", (RenderFragment)(text =>
                {
                        text.OpenElement(10, "strong");
                        text.AddContent(11, Title);
                        text.CloseElement();
                }
                ));
                title.CloseComponent();
        }
        ));
        __builder.AddAttribute(12, "DialogContent", (RenderFragment)(content =>
        {
                content.OpenComponent<MudContainer>(13);
                content.AddComponentParameter(14, "Class", "pa-0");
                // With HeaderFooterFixed, the body is capped at 500px and scrolls, so the title
                // and actions stay in view.
                content.AddComponentParameter(15, "Style", HeaderFooterFixed ? "max-height: 500px; overflow-y: scroll" : "");
                content.AddAttribute(16, "ChildContent", (RenderFragment)(inner =>
                {
                    // The image block is rendered only when Image is set. The Uri's string form
                    // becomes the image source.
                    if (Image != null)
                    {
                        inner.OpenComponent<MudStack>(17);
                        inner.AddComponentParameter(18, "Class", ClassImage);
                        inner.AddComponentParameter(19, "AlignItems", AlignItems.Center);
                        inner.AddComponentParameter(20, "Justify", Justify.Center);
                        inner.AddAttribute(21, "ChildContent", (RenderFragment)(image =>
                        {
                            image.OpenComponent<MudImage>(22);
                            image.AddComponentParameter(23, "Src", Image.ToString());
                            image.AddComponentParameter(24, "ObjectFit", ObjectFit.Contain);
                            image.AddComponentParameter(25, "Fluid", true);
                            image.AddComponentParameter(26, "ObjectPosition", ObjectPosition.Center);
                            image.CloseComponent();
                        }
                        ));
                        inner.CloseComponent();
                    }

                    // Any ContentType other than Text or Markdown renders no body.
                    switch (ContentType)
                    {
                        case ContentType.Text:
                            inner.OpenComponent<MudText>(27);
                            inner.AddComponentParameter(28, "Typo", Typo.body1);
                            inner.AddComponentParameter(29, "Class", "ma-6");
                            inner.AddAttribute(30, "ChildContent", (RenderFragment)(text =>
                            {
                                    // Body is rendered as HTML markup rather than escaped text, so
                                    // tags in Body take effect.
                                    text.AddContent(31, (MarkupString)Body);
                            }
                            ));
                            inner.CloseComponent();
                            break;
                        case ContentType.Markdown:
                            inner.OpenComponent<MarkdownArticle>(32);
                            // Markdown receives the raw Body string and does its own formatting.
                            inner.AddComponentParameter(33, "Content", Body);
                            inner.AddComponentParameter(34, "Class", "ma-6");
                            inner.CloseComponent();
                            break;
                    }
                }
                ));
                content.CloseComponent();
        }
        ));
        __builder.AddAttribute(35, "DialogActions", (RenderFragment)(actions =>
        {
                // The checkbox sits inside the close-button block. With CloseButton false, the
                // remember checkbox is never shown, even if IsDisplayRememberedCheckbox is true.
                if (CloseButton)
                {
                    actions.OpenComponent<MudStack>(36);
                    actions.AddComponentParameter(37, "Class", "flex-grow-1");
                    actions.AddComponentParameter(38, "Row", true);
                    // SpaceBetween puts the checkbox at the left and the button at the right. With
                    // no checkbox, the button is the only item.
                    actions.AddComponentParameter(39, "Justify", Justify.SpaceBetween);
                    actions.AddAttribute(40, "ChildContent", (RenderFragment)(stack =>
                    {
                        if (IsDisplayRememberedCheckbox)
                        {
                            stack.OpenComponent<MudCheckBox<bool>>(41);
                            stack.AddComponentParameter(42, "Value", IsRemembered);
                            stack.AddComponentParameter(43, "ValueChanged", EventCallback.Factory.Create<bool>(this, OnRememberChangedAsync));
                            stack.AddAttribute(44, "ChildContent", (RenderFragment)(label =>
                            {
                                    label.AddContent(45, RememberedLabel);
                            }
                            ));
                            stack.CloseComponent();
                        }

                        stack.OpenComponent<MudButton>(46);
                        // The inherited OnCloseClick closes the dialog with Ok(true) whatever the
                        // checkbox state. The remembered state reaches the caller only through
                        // RememberChecked.
                        stack.AddComponentParameter(47, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCloseClick));
                        stack.AddComponentParameter(48, "Color", Color.Primary);
                        stack.AddAttribute(49, "ChildContent", (RenderFragment)(label =>
                        {
                                label.AddContent(50, CloseButtonLabel);
                        }
                        ));
                        stack.CloseComponent();
                    }
                    ));
                    actions.CloseComponent();
                }
        }
        ));
        __builder.CloseComponent();
        __builder.CloseElement();
    }
}
