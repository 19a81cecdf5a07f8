/*
 * Tests the ISnackbar extensions against a rendered MudSnackbarProvider. Each severity method
 * shows its message as markup with the matching alert class. An action button appears only when
 * there is both a non-blank label and a callback, and clicking it runs the callback. Persist adds
 * a close icon.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;

namespace Jalnovik.IxlaLix.Display.Tests;

public class SnackbarTests : DisplayTestContext
{
    /// <summary>
    /// Resolved from the test context's services each time it is read.
    /// </summary>
    private ISnackbar Snackbar => Services.GetRequiredService<ISnackbar>();

    [Theory]
    [InlineData("Information", "mud-alert-text-normal")]
    [InlineData("Success", "mud-alert-text-success")]
    [InlineData("Error", "mud-alert-text-error")]
    [InlineData("Warning", "mud-alert-text-warning")]
    public void EachMessageShowsAsMarkupWithItsSeverityAndNoActionWithoutACallback(string kind, string severityClass)
    {
        var provider = Render<MudSnackbarProvider>();
        // Maps the theory's kind to one extension method; any kind not matched, "Warning"
        // included, falls to Warning.
        Action<ISnackbar, string> show = kind switch
        {
            "Information" => (snackbar, message) => snackbar.Information(message),
            "Success" => (snackbar, message) => snackbar.Success(message),
            "Error" => (snackbar, message) => snackbar.Error(message),
            _ => (snackbar, message) => snackbar.Warning(message)
        };

        // The b tag lets the test tell markup rendered as HTML from escaped text.
        provider.InvokeAsync(() => show(Snackbar, "Saved <b>it</b>"));

        var message = provider.Find(".mud-snackbar");
        Assert.Contains(severityClass, message.ClassName);
        Assert.Equal("it", message.QuerySelector(".mud-snackbar-content-message b").TextContent);
        Assert.Empty(provider.FindAll("button"));
    }

    [Fact]
    public void AnActionNeedsALabelAndACallbackAndItsClickRunsTheCallback()
    {
        var provider = Render<MudSnackbarProvider>();
        var clicks = 0;
        var onClick = EventCallback.Factory.Create<MouseEventArgs>(this, () => clicks++);

        // A blank label with a callback still yields no button; Clear then removes that message so
        // the next Find sees only the error snackbar.
        provider.InvokeAsync(() => Snackbar.Information("No label", " ", onClick));
        Assert.Empty(provider.FindAll("button"));
        provider.InvokeAsync(() => Snackbar.Clear());

        provider.InvokeAsync(() => Snackbar.Error("Failed", onActionClick: onClick));
        var action = provider.Find(".mud-snackbar-action-button");
        // Error supplies "Retry" as its action label when no label is passed.
        Assert.Equal("Retry", action.TextContent);
        action.Click();

        Assert.Equal(1, clicks);
    }

    [Fact]
    public void PersistKeepsTheMessageWithACloseIcon()
    {
        var provider = Render<MudSnackbarProvider>();

        provider.InvokeAsync(() => Snackbar.Warning("Stays", persist: true));

        Assert.Single(provider.FindAll(".mud-snackbar-close-button"));
    }
}
