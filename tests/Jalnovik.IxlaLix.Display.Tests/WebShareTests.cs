/*
 * Tests the WebShare dialog. Each channel button calls the JS "open" function with a share address
 * built from the percent-encoded page address. Copy writes the address to the clipboard and shows
 * a snackbar. An empty title falls back to the localized one.
 */
using Jalnovik.IxlaLix.Display.Resources;
using MudBlazor;

namespace Jalnovik.IxlaLix.Display.Tests;

public class WebShareTests : DisplayTestContext
{
    /// <summary>
    /// The query string checks that "?", "=" and "/" are percent-encoded in the share addresses.
    /// </summary>
    private static readonly Uri Page = new("https://example.com/page?id=1");

    [Fact]
    public async Task ShareButtonsOpenTheirChannelsAndCopyWritesTheLinkToTheClipboard()
    {
        var provider = RenderDialogProvider();
        var snackbars = Render<MudSnackbarProvider>();
        await provider.InvokeAsync(() => DialogService.WebShare(Page, body: "Our page", message: "Look at this"));

        // The email button's title comes from the resource, so it is looked up rather than written
        // literally.
        foreach (var channel in new[] { "Facebook", "Twitter", WebShareDialogResource.WebShare_Email, "SMS" })
        {
            provider.Find($"button[title='{channel}']").Click();
        }
        provider.Find("button[title='Copy']").Click();

        // Calls are compared in click order; message becomes the tweet text and body the mail
        // subject, with spaces encoded as %20.
        Assert.Equal(
            [
                "https://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2Fexample.com%2Fpage%3Fid%3D1",
                "https://twitter.com/intent/tweet?text=Look%20at%20this&url=https%3A%2F%2Fexample.com%2Fpage%3Fid%3D1",
                "mailto:?subject=Our%20page&body=https%3A%2F%2Fexample.com%2Fpage%3Fid%3D1",
                "sms:?body=https%3A%2F%2Fexample.com%2Fpage%3Fid%3D1"
            ],
            JSInterop.Invocations["open"].Select(invocation => invocation.Arguments[0]));
        Assert.Equal(Page.ToString(), JSInterop.VerifyInvoke("navigator.clipboard.writeText").Arguments[0]);
        // Retries until the confirmation appears in the separately rendered snackbar provider.
        snackbars.WaitForAssertion(() => Assert.Equal(WebShareDialogResource.WebShare_LinkCoppiedMessage, snackbars.Find(".mud-snackbar-content-message").TextContent));
    }

    [Theory]
    [InlineData("", null)]
    [InlineData("Spread the word", "Spread the word")]
    public async Task WithoutATitleTheDialogShowsTheLocalizedTitle(string title, string shown)
    {
        var provider = RenderDialogProvider();
        await provider.InvokeAsync(() => DialogService.WebShare(Page, title));

        // A null expectation means the localized resource title should be shown.
        Assert.Equal(shown ?? WebShareDialogResource.WebShare_DialogTitle, provider.Find(".mud-dialog-title strong").TextContent);
    }
}
