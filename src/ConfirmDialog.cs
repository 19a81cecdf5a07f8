/*
 * Asks the user to accept or reject a message. It reuses the title, body and options parameters of
 * InformationDialog but replaces its single button with a Cancel and a Confirm pair. When
 * parameters arrive it pushes its options to the cascaded dialog instance. The two buttons end the
 * dialog in different ways, so a caller awaiting the dialog result can tell which one was pressed.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Jalnovik.IxlaLix.Core;
using System.ComponentModel.DataAnnotations;

namespace Jalnovik.IxlaLix.Display;

public class ConfirmDialog : InformationDialog
{
    [Parameter]
    public string ConfirmButtonLabel { get; set; } = null!;
    [Parameter]
    public string CancelButtonLabel { get; set; } = null!;

    /// <summary>
    /// The fallback to the backdrop-click options applies only when a caller passes null
    /// explicitly, because the inherited property already starts out as the plain default options.
    /// The options are sent again on every parameter update.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        DialogOptions ??= JalnovikDefaultUI.DialogOptionsBackdropClick;

        await MudDialog.SetOptionsAsync(this.DialogOptions).ConfigureAwait(true);
    }

    /// <summary>
    /// Cancel marks the dialog result as canceled and carries no data, so the awaiting caller sees
    /// a canceled result rather than a value.
    /// </summary>
    private void OnCancelClick()
    {
        MudDialog.Cancel();
    }

    /// <summary>
    /// Confirm closes with an Ok result carrying true, the only path by which this dialog returns
    /// data.
    /// </summary>
    private void OnConfirmClick()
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
                        // The cast to MarkupString inserts Body as raw HTML without encoding, so
                        // any tags in the message are rendered.
                        text.AddContent(10, (MarkupString)Body);
                }
                ));
                content.CloseComponent();
        }
        ));
        __builder.AddAttribute(11, "DialogActions", (RenderFragment)(actions =>
        {
                actions.OpenComponent<MudButton>(12);
                actions.AddComponentParameter(13, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCancelClick));
                actions.AddComponentParameter(14, "Color", Color.Default);
                actions.AddAttribute(15, "ChildContent", (RenderFragment)(label =>
                {
                        label.AddContent(16, CancelButtonLabel);
                }
                ));
                actions.CloseComponent();
                actions.AddMarkupContent(17, "\n        ");
                actions.OpenComponent<MudButton>(18);
                actions.AddComponentParameter(19, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnConfirmClick));
                actions.AddComponentParameter(20, "Color", Color.Primary);
                actions.AddAttribute(21, "ChildContent", (RenderFragment)(label =>
                {
                        label.AddContent(22, ConfirmButtonLabel);
                }
                ));
                actions.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }
}
