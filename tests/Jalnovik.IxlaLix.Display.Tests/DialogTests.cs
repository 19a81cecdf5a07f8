/*
 * Exercises the dialog extensions on IDialogService through a rendered MudDialogProvider. Each
 * test opens its dialog inside InvokeAsync so it runs on the renderer's dispatcher. It then clicks
 * a button found by its trimmed text and awaits the dialog reference's Result. Ok results carry
 * true as Data, and cancel buttons give a cancelled result. Tests whose callbacks finish after a
 * delay also wait for the .mud-dialog element to disappear.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace Jalnovik.IxlaLix.Display.Tests;

public class DialogTests : DisplayTestContext
{
    /// <summary>
    /// The two rows tell Information and Error apart only by the close button's colour class:
    /// primary for Information, default for Error.
    /// </summary>
    [Theory]
    [InlineData(false, "mud-button-text-primary")]
    [InlineData(true, "mud-button-text-default")]
    public async Task InformationAndErrorShowTitleAndMarkupBodyAndCloseWithOk(bool error, string buttonClass)
    {
        var provider = RenderDialogProvider();
        var dialog = await provider.InvokeAsync(() => error
            ? DialogService.Error("Heads up", "Read <b>this</b>", "Got it")
            : DialogService.Information("Heads up", "Read <b>this</b>", "Got it"));

        Assert.Equal("Heads up", provider.Find(".mud-dialog-title strong").TextContent);
        Assert.Equal("this", provider.Find(".mud-dialog-content b").TextContent);
        var close = provider.Find(".mud-dialog-actions button");
        Assert.Equal("Got it", close.TextContent.Trim());
        Assert.Contains(buttonClass, close.ClassName);
        close.Click();

        var result = await dialog.Result;
        Assert.False(result.Canceled);
        Assert.Equal(true, result.Data);
    }

    [Fact]
    public async Task ConfirmGivesOkOnConfirmAndCancelledOnCancel()
    {
        var provider = RenderDialogProvider();
        var confirmed = await provider.InvokeAsync(() => DialogService.Confirm("Delete?", "It is gone for good.", "Keep", "Delete"));
        provider.FindAll(".mud-dialog-actions button").Single(b => b.TextContent.Trim() == "Delete").Click();
        var cancelled = await provider.InvokeAsync(() => DialogService.Confirm("Delete?", "It is gone for good.", "Keep", "Delete"));
        // Single would find two "Keep" buttons if the first dialog were still open, so this also
        // shows the "Delete" click closed it.
        provider.FindAll(".mud-dialog-actions button").Single(b => b.TextContent.Trim() == "Keep").Click();

        Assert.Equal(true, (await confirmed.Result).Data);
        Assert.True((await cancelled.Result).Canceled);
    }

    [Fact]
    public async Task SuggestRunsTheCallbackBeforeClosingWithOkAndCloseCancels()
    {
        var provider = RenderDialogProvider();
        IDialogReference suggested = null;
        bool? closedBeforeCallback = null;
        // Records whether the dialog's result was already complete when the callback ran;
        // suggested is assigned before any click, so it is set by the time this reads it.
        var onSuggest = EventCallback.Factory.Create<MouseEventArgs>(this, () => closedBeforeCallback = suggested.Result.IsCompleted);
        suggested = await provider.InvokeAsync(() => DialogService.Suggest(onSuggest, "Update", "A new version is out.", "Reload", "Later"));
        provider.FindAll(".mud-dialog-actions button").Single(b => b.TextContent.Trim() == "Reload").Click();
        var dismissed = await provider.InvokeAsync(() => DialogService.Suggest(onSuggest, "Update", "A new version is out.", "Reload", "Later"));
        provider.FindAll(".mud-dialog-actions button").Single(b => b.TextContent.Trim() == "Later").Click();

        Assert.Equal(true, (await suggested.Result).Data);
        // False shows the callback ran while the dialog was still open, before it closed with Ok.
        Assert.False(closedBeforeCallback);
        Assert.True((await dismissed.Result).Canceled);
    }

    [Fact]
    public async Task SuggestClosesWhenItsCallbackFinishesAwayFromTheRenderer()
    {
        var provider = RenderDialogProvider();
        // The callback completes only after a delay, so the dialog has to close after the click
        // handler has already returned.
        var onSuggest = EventCallback.Factory.Create<MouseEventArgs>(this, () => Task.Delay(20));
        var suggested = await provider.InvokeAsync(() => DialogService.Suggest(onSuggest, "Update", "A new version is out.", "Reload", "Later"));

        provider.FindAll(".mud-dialog-actions button").Single(b => b.TextContent.Trim() == "Reload").Click();

        Assert.Equal(true, (await suggested.Result).Data);
        // Retries until a later render has removed the dialog element.
        provider.WaitForAssertion(() => Assert.Empty(provider.FindAll(".mud-dialog")));
    }

    [Fact]
    public async Task ProgressCancelsItsTaskOnCancelAndClosesWhenItsTaskEnds()
    {
        // ProgressDialog is obsolete at error level, so it is reached by its type name.
        var progressDialog = typeof(InformationDialog).Assembly.GetType("Jalnovik.IxlaLix.Display.ProgressDialog");
        var provider = RenderDialogProvider();
        // Starts as None and is overwritten with the token the dialog passes to RunningTask, so
        // the test can check afterwards that Stop cancelled it.
        var token = CancellationToken.None;
        var cancelled = await provider.InvokeAsync(() => DialogService.ShowAsync(progressDialog, "", new DialogParameters
        {
            { "CancelButtonLabel", "Stop" },
            { "RunningTask", EventCallback.Factory.Create(this, (object argument) => Task.Delay(Timeout.Infinite, token = (CancellationToken)argument)) }
        }));
        provider.FindAll(".mud-dialog-actions button").Single(b => b.TextContent.Trim() == "Stop").Click();

        Assert.True((await cancelled.Result).Canceled);
        Assert.True(token.IsCancellationRequested);

        // Without a cancel label and with a task that ends after 20 ms, the dialog is expected to
        // close itself with Ok.
        var finished = await provider.InvokeAsync(() => DialogService.ShowAsync(progressDialog, "", new DialogParameters
        {
            { "RunningTask", EventCallback.Factory.Create(this, (object _) => Task.Delay(20)) }
        }));

        Assert.Equal(true, (await finished.Result).Data);
        provider.WaitForAssertion(() => Assert.Empty(provider.FindAll(".mud-dialog")));
    }

    [Fact]
    public async Task FullScreenDialogPrefersBodyContentAndItsCloseButtonGivesOk()
    {
        var provider = RenderDialogProvider();
        // Both Body and BodyContent are supplied; the assertions show BodyContent is rendered and
        // the plain Body markup is not.
        var dialog = await provider.InvokeAsync(() => DialogService.ShowAsync<FullScreenDialog>("", new DialogParameters
        {
            { nameof(FullScreenDialog.Title), "Report" },
            { nameof(FullScreenDialog.Body), "<i>plain body</i>" },
            { nameof(FullScreenDialog.BodyContent), (RenderFragment)(builder => builder.AddMarkupContent(0, "<em>rich body</em>")) },
            { nameof(FullScreenDialog.CloseButton), true },
            { nameof(FullScreenDialog.CloseButtonLabel), "Done" }
        }));

        Assert.Single(provider.FindAll(".mud-dialog-fullscreen"));
        Assert.Equal("rich body", provider.Find(".mud-dialog-content em").TextContent);
        Assert.Empty(provider.FindAll(".mud-dialog-content i"));
        provider.FindAll(".mud-dialog-actions button").Single(b => b.TextContent.Trim() == "Done").Click();

        Assert.Equal(true, (await dialog.Result).Data);
    }
}
