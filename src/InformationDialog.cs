/*
 * Base dialog for a title and a message with one close button, used directly and as the parent of
 * ConfirmDialog, which keeps its parameters but replaces the options handling and render tree.
 * Options default to the shared library defaults and are sent to the cascaded dialog instance each
 * time parameters are set. The button closes the dialog with an Ok result.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Jalnovik.IxlaLix.Core;
using System.ComponentModel.DataAnnotations;

namespace Jalnovik.IxlaLix.Display;

public class InformationDialog : ComponentBase
{
    [Parameter]
    public DialogOptions DialogOptions { get; set; } = JalnovikDefaultUI.DialogOptions;

    /// <summary>
    /// Public so that derived dialogs can close or reconfigure the same instance. It is null unless
    /// the dialog is opened through the dialog service.
    /// </summary>
    [CascadingParameter]
    public IMudDialogInstance MudDialog { get; set; } = null!;


    [Parameter]
    public string Title { get; set; } = string.Empty;
    [Parameter, EditorRequired]
    public string Body { get; set; } = null!;
    [Parameter]
    public string? CloseButtonLabel { get; set; }

    protected override async Task OnParametersSetAsync()
    {
        DialogOptions ??= JalnovikDefaultUI.DialogOptions;

        await MudDialog.SetOptionsAsync(this.DialogOptions).ConfigureAwait(false);
    }

    /// <summary>
    /// Public so that subclasses which build their own render tree, such as AnnouncementDialog, can
    /// bind their close button to it.
    /// </summary>
    public void OnCloseClick()
    {
        MudDialog.Close(DialogResult.Ok<bool>(true));
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudBlazor.MudDialog>(0);
        __builder.AddAttribute(1, "TitleContent", (RenderFragment)(title =>
        {
                title.OpenComponent<MudText>(2);
                title.AddComponentParameter(3, "Class", "mud-typography-h5");
                title.AddAttribute(4, "ChildContent", (RenderFragment)(text =>
                {
                        text.OpenElement(5, "strong");
                        text.AddContent(6, Title);
                        text.CloseElement();
                }
                ));
                title.CloseComponent();
        }
        ));
        __builder.AddAttribute(7, "DialogContent", (RenderFragment)(content =>
        {
                content.OpenComponent<MudText>(8);
                content.AddAttribute(9, "ChildContent", (RenderFragment)(text =>
                {
                        // The body is rendered as raw HTML, so plain text that contains angle
                        // brackets is parsed as markup.
                        text.AddContent(10, (MarkupString)Body);
                }
                ));
                content.CloseComponent();
        }
        ));
        __builder.AddAttribute(11, "DialogActions", (RenderFragment)(actions =>
        {
                actions.OpenComponent<MudButton>(12);
                actions.AddComponentParameter(13, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCloseClick));
                actions.AddComponentParameter(14, "Color", Color.Primary);
                actions.AddAttribute(15, "ChildContent", (RenderFragment)(label =>
                {
                        // A null label leaves the button with no text, because AddContent renders
                        // a null string as empty content.
                        label.AddContent(16, CloseButtonLabel);
                }
                ));
                actions.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }
}
