using Microsoft.AspNetCore.Components;
using MudBlazor;
using Jalnovik.IxlaLix.Core;
using System.ComponentModel.DataAnnotations;

namespace Jalnovik.IxlaLix.Display;

/// <summary>
/// A two-button question dialog. The caller tells the answers apart by the result: a cancelled
/// result or Ok(true).
/// </summary>
public class ConfirmDialog : InformationDialog
{
    [Parameter]
    public string ConfirmButtonLabel { get; set; } = null!;
    [Parameter]
    public string CancelButtonLabel { get; set; } = null!;

    protected override async Task OnParametersSetAsync()
    {
        // This fallback applies only when a caller passes null explicitly, and it uses the
        // backdrop-click options rather than the base class default.
        DialogOptions ??= JalnovikDefaultUI.DialogOptionsBackdropClick;

        // Options are reapplied on every parameter update, so changing DialogOptions while the
        // dialog is open takes effect.
        await MudDialog.SetOptionsAsync(this.DialogOptions).ConfigureAwait(true);
    }

    private void OnCancelClick()
    {
        // A cancelled result lets the caller treat this the same as a dismissal.
        MudDialog.Cancel();
    }

    private void OnConfirmClick()
    {
        // Ok(true) is the only result that signals confirmation.
        MudDialog.Close(DialogResult.Ok<bool>(true));
    }
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<global::MudBlazor.MudDialog>(0);
        __builder.AddAttribute(1, "TitleContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
        {
                __builder2.OpenComponent<global::MudBlazor.MudText>(2);
                __builder2.AddComponentParameter(3, "Class", "mud-typography-h5");
                __builder2.AddAttribute(4, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
                {
                        __builder3.OpenElement(5, "strong");
                        __builder3.AddContent(6, Title);
                        __builder3.CloseElement();
                }
                ));
                __builder2.CloseComponent();
        }
        ));
        __builder.AddAttribute(7, "DialogContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
        {
                __builder2.OpenComponent<global::MudBlazor.MudText>(8);
                __builder2.AddAttribute(9, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
                {
                        // Body is rendered as HTML markup, not escaped text.
                        __builder3.AddContent(10, (MarkupString)Body);
                }
                ));
                __builder2.CloseComponent();
        }
        ));
        __builder.AddAttribute(11, "DialogActions", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
        {
                __builder2.OpenComponent<global::MudBlazor.MudButton>(12);
                __builder2.AddComponentParameter(13, "OnClick", EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnCancelClick));
                __builder2.AddComponentParameter(14, "Color", global::MudBlazor.Color.Default);
                __builder2.AddAttribute(15, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
                {
                        __builder3.AddContent(16, CancelButtonLabel);
                }
                ));
                __builder2.CloseComponent();
                // Whitespace between the buttons matches the markup template spacing.
                __builder2.AddMarkupContent(17, "\n        ");
                __builder2.OpenComponent<global::MudBlazor.MudButton>(18);
                __builder2.AddComponentParameter(19, "OnClick", EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnConfirmClick));
                __builder2.AddComponentParameter(20, "Color", global::MudBlazor.Color.Primary);
                __builder2.AddAttribute(21, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
                {
                        __builder3.AddContent(22, ConfirmButtonLabel);
                }
                ));
                __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }
}
