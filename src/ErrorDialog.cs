using Microsoft.AspNetCore.Components;
using MudBlazor;
using Jalnovik.IxlaLix.Core;
using System.ComponentModel.DataAnnotations;

namespace Jalnovik.IxlaLix.Display;

/// <summary>
/// A standalone dialog rather than a subclass of InformationDialog. It has the same layout, but its
/// button uses the default colour rather than primary.
/// </summary>
public class ErrorDialog : ComponentBase
{
    [CascadingParameter]
    private IMudDialogInstance MudDialog { get; set; } = null!;
    [Parameter]
    public DialogOptions DialogOptions { get; set; } = JalnovikDefaultUI.DialogOptions;

    [Parameter]
    public string? Title { get; set; }
    [Parameter, EditorRequired]
    public string Body { get; set; } = null!;
    [Parameter]
    public string? CloseButtonLabel { get; set; }

    protected override async Task OnParametersSetAsync()
    {
        // Falls back to the shared defaults when a caller passes null explicitly.
        DialogOptions ??= JalnovikDefaultUI.DialogOptions;

        // Options are reapplied on every parameter update.
        await MudDialog.SetOptionsAsync(this.DialogOptions).ConfigureAwait(false);
    }
    private void OnCloseClick()
    {
        // Closing always reports Ok(true). There is only one way out besides what the options
        // allow.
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
                __builder2.AddComponentParameter(13, "OnClick", EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnCloseClick));
                __builder2.AddComponentParameter(14, "Color", global::MudBlazor.Color.Default);
                __builder2.AddAttribute(15, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
                {
                        // A null CloseButtonLabel renders a button with no text.
                        __builder3.AddContent(16, CloseButtonLabel);
                }
                ));
                __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }
}
