// Stand-in for the outside IxlaLix.WebShare package, which no registry serves: only the members
// this library calls. It shares through the browser with IJSRuntime and no script of its own.
using Microsoft.JSInterop;

namespace IxlaLix.WebShare;

/// <summary>
/// Shares text and links through the browser: the clipboard, the platform share sheet, or a
/// channel's public share address.
/// </summary>
public interface IWebShare
{
    Task ShareWithClipboardAsync(string text);
    Task ShareWithEmailAsync(string subject, string body, string recipient);
    Task ShareWithSmsAsync(string body, string phoneNumber);
    Task ShareOnFacebookAsync(Uri url);
    Task ShareOnTwitterAsync(string text, Uri url, string hashtags, string via);
    Task ShareOnLinkedInAsync(Uri url);
    Task ShareOnLineAsync(Uri url);
    Task ShareOnWhatsAppAsync(string text);
    Task ShareOnRedditAsync(string title, Uri url);
    Task ShareOnTelegramAsync(string text, Uri url);
    Task ShareOnViberAsync(string text);
    Task ShareWithPlatformApiAsync(string title, string text, Uri url);
}

/// <summary>
/// <see cref="IWebShare"/> through the browser's own <c>navigator.clipboard</c>,
/// <c>navigator.share</c> and <c>open</c>.
/// </summary>
public class WebShare(IJSRuntime jsRuntime) : IWebShare
{
    public async Task ShareWithClipboardAsync(string text) =>
        await jsRuntime.InvokeVoidAsync("navigator.clipboard.writeText", text).ConfigureAwait(false);

    public Task ShareWithEmailAsync(string subject, string body, string recipient) =>
        OpenAsync($"mailto:{Uri.EscapeDataString(recipient ?? string.Empty)}", ("subject", subject), ("body", body));

    public Task ShareWithSmsAsync(string body, string phoneNumber) =>
        OpenAsync($"sms:{Uri.EscapeDataString(phoneNumber ?? string.Empty)}", ("body", body));

    public Task ShareOnFacebookAsync(Uri url) =>
        OpenAsync("https://www.facebook.com/sharer/sharer.php", ("u", url?.ToString()));

    public Task ShareOnTwitterAsync(string text, Uri url, string hashtags, string via) =>
        OpenAsync("https://twitter.com/intent/tweet", ("text", text), ("url", url?.ToString()), ("hashtags", hashtags), ("via", via));

    public Task ShareOnLinkedInAsync(Uri url) =>
        OpenAsync("https://www.linkedin.com/sharing/share-offsite/", ("url", url?.ToString()));

    public Task ShareOnLineAsync(Uri url) =>
        OpenAsync("https://social-plugins.line.me/lineit/share", ("url", url?.ToString()));

    public Task ShareOnWhatsAppAsync(string text) =>
        OpenAsync("https://wa.me/", ("text", text));

    public Task ShareOnRedditAsync(string title, Uri url) =>
        OpenAsync("https://www.reddit.com/submit", ("url", url?.ToString()), ("title", title));

    public Task ShareOnTelegramAsync(string text, Uri url) =>
        OpenAsync("https://t.me/share/url", ("url", url?.ToString()), ("text", text));

    public Task ShareOnViberAsync(string text) =>
        OpenAsync("viber://forward", ("text", text));

    public async Task ShareWithPlatformApiAsync(string title, string text, Uri url) =>
        await jsRuntime.InvokeVoidAsync("navigator.share", new { title, text, url = url?.ToString() }).ConfigureAwait(false);

    /// <summary>
    /// Opens <paramref name="address"/> in a new tab with each non-empty value URL-escaped into its
    /// query; an empty value leaves its part out.
    /// </summary>
    private async Task OpenAsync(string address, params (string Name, string Value)[] query)
    {
        var parts = query.Where(part => !string.IsNullOrEmpty(part.Value))
            .Select(part => $"{part.Name}={Uri.EscapeDataString(part.Value)}");
        var queryString = string.Join("&", parts);

        await jsRuntime.InvokeVoidAsync("open", queryString.Length == 0 ? address : $"{address}?{queryString}", "_blank").ConfigureAwait(false);
    }
}
