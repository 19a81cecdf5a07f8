namespace Jalnovik.IxlaLix.Display;

/// <summary>
/// How a dialog presents its body text.
/// </summary>
public enum ContentType
{
	/// <summary>
	/// The body is shown as HTML markup.
	/// </summary>
	Text,

	/// <summary>
	/// The body is Markdown, rendered by <see cref="MarkdownArticle"/>.
	/// </summary>
	Markdown
}
