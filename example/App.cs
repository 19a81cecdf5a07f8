/*
 * Emits the whole HTML document as a render tree. The head loads the MudBlazor stylesheet. The
 * body holds Home in interactive server mode, followed by the Blazor and MudBlazor scripts.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Jalnovik.IxlaLix.Display.Example;

/// <summary>
/// The HTML document: MudBlazor's styles and scripts around the one interactive page.
/// </summary>
public class App : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<!DOCTYPE html>\n");
        builder.OpenElement(1, "html");
        builder.AddAttribute(2, "lang", "en");
        builder.AddMarkupContent(3, "<head><meta charset=\"utf-8\" /><base href=\"/\" /><title>Jalnovik.IxlaLix.Display example</title><link href=\"_content/MudBlazor/MudBlazor.min.css\" rel=\"stylesheet\" /></head>");
        builder.OpenElement(4, "body");
        builder.OpenComponent<Home>(5);
        // The render mode applies to the component frame just opened, so it must sit between
        // OpenComponent and CloseComponent; without it Home renders statically and its click
        // handlers would not run.
        builder.AddComponentRenderMode(RenderMode.InteractiveServer);
        builder.CloseComponent();
        builder.AddMarkupContent(6, "<script src=\"_framework/blazor.web.js\"></script><script src=\"_content/MudBlazor/MudBlazor.min.js\"></script>");
        builder.CloseElement();
        builder.CloseElement();
    }
}
