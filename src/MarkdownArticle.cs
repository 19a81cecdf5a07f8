/*
 * Turns the Markdown in Content into HTML through an injected service each time parameters are
 * set, then renders that HTML unescaped inside an article element whose class is "article-content"
 * plus any extra Class value.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using IxlaLix.Markdown;

namespace Jalnovik.IxlaLix.Display;

/// <summary>
/// Displays a rendered Markdown content within an HTML article element.
/// </summary>
public class MarkdownArticle : ComponentBase
{
    /// <summary>
    /// Set by OnParametersSetAsync and read by BuildRenderTree as raw markup.
    /// </summary>
    private string htmlContent;

    /// <summary>
    /// The framework supplies this through dependency injection.
    /// </summary>
    [Inject]
    private IMarkdownService MarkdownParser { get; set; }

    /// <summary>
    /// The Markdown formatted content.
    /// </summary>
    [Parameter]
    public string Content { get; set; }

    /// <summary>
    /// Additional CSS styling for the article.
    /// </summary>
    [Parameter]
    public string Class { get; set; }

    /// <inheritdoc/>
    protected override async Task OnParametersSetAsync()
    {
        // Runs on every parameter update, so changing only Class also reparses Content; no
        // cancellation token is passed.
        htmlContent = await MarkdownParser.ParseMarkdownToHtml(Content, default).ConfigureAwait(false);
    }

    /// <inheritdoc/>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // <article class="article-content">
        __builder.OpenElement(0, "article");

        //     classname
        __builder.AddAttribute(1, "class", string.IsNullOrEmpty(Class) ? "article-content" : $"article-content {Class}");

        //     htmlContent
        __builder.AddContent(2, (MarkupString)htmlContent);

        // </article>
        __builder.CloseElement();
    }
}
