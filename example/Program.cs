using IxlaLix.Markdown;
using IxlaLix.WebShare;
using Jalnovik.IxlaLix.Display;
using Jalnovik.IxlaLix.Display.Example;
using MudBlazor.Services;

var builder = WebApplication.CreateBuilder(args);

// Serves MudBlazor's and the framework's static web assets from the build output in any environment.
builder.WebHost.UseStaticWebAssets();

// What the library injects: MudBlazor's services, localization, Markdown and web sharing.
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddMudServices(configuration => configuration.SnackbarConfiguration = SnackbarConfigurationPresets.GoogleMaterial3);
builder.Services.AddLocalization();
builder.Services.AddScoped<IMarkdownService, MarkdownService>();
builder.Services.AddScoped<IWebShare, WebShare>();

var app = builder.Build();

app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();

app.Run();
