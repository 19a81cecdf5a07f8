using IxlaLix.Markdown;
using IxlaLix.WebShare;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using MudBlazor.Services;

namespace Jalnovik.IxlaLix.Display.Tests;

/// <summary>
/// A bUnit context with the services an app registers for the library.
/// </summary>
public abstract class DisplayTestContext : BunitContext, IAsyncLifetime
{
    protected DisplayTestContext()
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddMudServices();
        Services.AddLocalization();
        Services.AddScoped<IMarkdownService, MarkdownService>();
        Services.AddScoped<IWebShare, WebShare>();
    }

    protected IDialogService DialogService => Services.GetRequiredService<IDialogService>();

    /// <summary>
    /// Renders the popover and dialog providers as an app's layout does; dialogs show in the latter.
    /// </summary>
    protected IRenderedComponent<MudDialogProvider> RenderDialogProvider()
    {
        Render<MudPopoverProvider>();
        return Render<MudDialogProvider>();
    }

    public Task InitializeAsync() => Task.CompletedTask;

    Task IAsyncLifetime.DisposeAsync() => DisposeAsync().AsTask();
}
