using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Jalnovik.IxlaLix.Core;
using System.ComponentModel.DataAnnotations;
using System.Threading;
using System.Threading.Tasks;

namespace Jalnovik.IxlaLix.Display;

/// <summary>
/// A Modal Dialog for displaying a Cancellable Progress Indicator via CancellationToken visibility.
/// </summary>
[Obsolete("Incomplete. Do not use", true)]
public class ProgressDialog : ComponentBase
{
    /// <summary>
    /// Cascaded MudDialog instance for Body and state management.
    /// </summary>
    [CascadingParameter]
    private IMudDialogInstance MudDialog { get; set; } = null!;

    /// <inheritdoc cref="InformationDialog.DialogOptions"/>
    [Parameter]
    public DialogOptions DialogOptions { get; set; } = JalnovikDefaultUI.DialogOptionsBackdropClick;

    /// <summary>
    /// Display a 'Cancel' button, where the Cancellation Token is exercised if set.
    /// </summary>
    [Parameter]
    public string? CancelButtonLabel { get; set; }

    /// <summary>
    /// The long running task to pause UI for a Modal dialog 'spinner'. <see cref="MudProgressCircular"/>
    /// This facilitates providing working indicators for long running processes typically only where a CancellationToken
    /// is provided in Jalnovik API Invocations via <see cref="InformationDialog"/>
    /// </summary>
    [Parameter, Required]
    public EventCallback RunningTask { get; set; }
    /// <summary>
    /// Its token is handed to RunningTask when the task starts; the Cancel button cancels it.
    /// </summary>
    private CancellationTokenSource DialogCancellation { get; } = new();

    private bool taskStarted;

    /// <summary>
    /// Fire the long running task expecting a UI with attached CancellationToken.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        // Falls back to the backdrop-click options when a caller passes null explicitly.
        DialogOptions ??= JalnovikDefaultUI.DialogOptionsBackdropClick;

        await MudDialog.SetOptionsAsync(this.DialogOptions);

        // The task starts on the first parameter update only, not again on later ones.
        if (taskStarted)
            return;
        taskStarted = true;

        // INFERS THAT THE CALLER IS CALLING WITH A CancellationToken
        await this.RunningTask.InvokeAsync(DialogCancellation.Token);

        // Reached only after the awaited task completes, back on the renderer's dispatcher.
        MudDialog.Close(DialogResult.Ok<bool>(true));
    }

    private void OnCancelClick()
    {
        DialogCancellation.Cancel();

        MudDialog.Cancel();
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudBlazor.MudDialog>(0);
        __builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
        {
                // The spinner has no value set, so it shows an indeterminate animation.
                content.OpenComponent<MudProgressCircular>(2);
                content.CloseComponent();
        }
        ));
        __builder.AddAttribute(3, "DialogActions", (RenderFragment)(actions =>
        {
                actions.OpenComponent<MudButton>(4);
                actions.AddComponentParameter(5, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCancelClick));
                actions.AddComponentParameter(6, "Color", Color.Error);
                actions.AddAttribute(7, "ChildContent", (RenderFragment)(label =>
                {
                        label.AddContent(8, CancelButtonLabel);
                }
                ));
                actions.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }
}
