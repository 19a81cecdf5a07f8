/*
 * Checks that MarkdownArticle converts Markdown Content to HTML inside an article whose class is
 * article-content followed by the given Class.
 */
namespace Jalnovik.IxlaLix.Display.Tests;

public class MarkdownArticleTests : DisplayTestContext
{
    [Fact]
    public void RendersMarkdownAsHtmlInsideTheArticle()
    {
        var article = Render<MarkdownArticle>(parameters => parameters
            .Add(p => p.Content, "# News\n\nSome **bold** text")
            .Add(p => p.Class, "ma-6"));

        article.WaitForAssertion(() => article.MarkupMatches(
            "<article class=\"article-content ma-6\"><h1>News</h1>\n<p>Some <strong>bold</strong> text</p>\n</article>"));
    }
}
