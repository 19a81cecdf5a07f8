// Stand-in for the outside IxlaLix.Markdown package, which no registry serves: only the members
// this library calls, handing the work on to Markdig.
using Markdig;

namespace IxlaLix.Markdown;

/// <summary>
/// Turns Markdown into HTML.
/// </summary>
public interface IMarkdownService
{
    /// <summary>
    /// Parses <paramref name="markdown"/> and returns it as HTML.
    /// </summary>
    Task<string> ParseMarkdownToHtml(string markdown, CancellationToken cancellationToken);
}

/// <summary>
/// <see cref="IMarkdownService"/> on Markdig's CommonMark parser.
/// </summary>
public class MarkdownService : IMarkdownService
{
    /// <inheritdoc/>
    public Task<string> ParseMarkdownToHtml(string markdown, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        return Task.FromResult(Markdig.Markdown.ToHtml(markdown ?? string.Empty));
    }
}
