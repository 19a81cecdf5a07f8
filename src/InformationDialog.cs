using Microsoft.AspNetCore.Components;
using MudBlazor;
using Jalnovik.IxlaLix.Core;
using System.ComponentModel.DataAnnotations;

namespace Jalnovik.IxlaLix.Display;

/// <summary>
/// The base dialog. ConfirmDialog and AnnouncementDialog reuse its parameters, its option handling
/// and OnCloseClick.
/// </summary>
public class InformationDialog : ComponentBase
{
    [Parameter]
    public DialogOptions DialogOptions { get; set; } = JalnovikDefaultUI.DialogOptions;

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
        // Falls back to the shared defaults when a caller passes null explicitly.
        DialogOptions ??= JalnovikDefaultUI.DialogOptions;

        // Runs on every parameter update. Subclasses that override this replace the call, so they
        // must apply options themselves.
        await MudDialog.SetOptionsAsync(this.DialogOptions).ConfigureAwait(false);
    }

    /// <summary>
    /// Public so that subclass render trees can bind their close buttons to it.
    /// </summary>
    public void OnCloseClick()
    {
        // Always reports Ok(true), whichever way it is reached.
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
                __builder2.AddComponentParameter(14, "Color", global::MudBlazor.Color.Primary);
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
