/*
 * Checks the Announcement dialog inside the dialog provider from DisplayTestContext. A Markdown
 * body goes through MarkdownArticle below the banner image. A text body is inserted as raw markup
 * with no image or article. The close button closes with Ok, and the remember checkbox reports its
 * state through the given callback.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace Jalnovik.IxlaLix.Display.Tests;

public class AnnouncementTests : DisplayTestContext
{
    /// <summary>
    /// Banner address whose src attribute the first test searches for in the dialog content.
    /// </summary>
    private static readonly Uri Banner = new("https://example.com/banner.png");

    [Fact]
    public async Task MarkdownBodyRendersThroughMarkdownArticleBelowTheImage()
    {
        var provider = RenderDialogProvider();
        await provider.InvokeAsync(() => DialogService.Announcement("news", "What's new", "# Big\n\n**news**", MaxWidth.Small, Banner, ContentType.Markdown, "banner", default));

        // Retries until the article's heading is present, since the Markdown output may arrive in
        // a later render.
        provider.WaitForAssertion(() => Assert.Equal("Big", provider.Find(".mud-dialog-content article.article-content.ma-6 h1").TextContent));
        Assert.Equal("news", provider.Find("article strong").TextContent);
        var content = provider.Find(".mud-dialog-content").InnerHtml;
        // InRange(x, 0, y) passes only if the image src is found (index not -1) and starts no
        // later than the article tag, so it proves the image comes first: index 40 with the
        // article at 120 passes, -1 fails.
        Assert.InRange(content.IndexOf("src=\"https://example.com/banner.png\""), 0, content.IndexOf("<article"));
    }

    [Fact]
    public async Task TextBodyRendersAsMarkup()
    {
        var provider = RenderDialogProvider();
        await provider.InvokeAsync(() => DialogService.Announcement("news", "What's new", "Plain <b>news</b>", MaxWidth.Small, null, ContentType.Text, null, default));

        Assert.Equal("news", provider.Find(".mud-dialog-content p b").TextContent);
        Assert.Empty(provider.FindAll(".mud-dialog-content img, article"));
    }

    [Fact]
    public async Task CloseButtonClosesWithOkAndTheRememberCheckboxReportsItsState()
    {
        var provider = RenderDialogProvider();
        var remembered = new List<bool>();
        var rememberChecked = EventCallback.Factory.Create<bool>(this, remembered.Add);
        var dialog = await provider.InvokeAsync(() => DialogService.Announcement("news", "What's new", "Hello", MaxWidth.Small, null, ContentType.Text, null, rememberChecked, "Close now", "Don't remind me", isDisplayRememberCheckbox: true));

        Assert.Contains("Don't remind me", provider.Find(".mud-dialog-actions .mud-checkbox").TextContent);
        provider.Find(".mud-dialog-actions input[type=checkbox]").Change(true);
        var close = provider.Find(".mud-dialog-actions button");
        Assert.Equal("Close now", close.TextContent.Trim());
        close.Click();

        Assert.Equal([true], remembered);
        // Data true is how the close button reports Ok.
        Assert.Equal(true, (await dialog.Result).Data);
    }
}
