namespace Jalnovik.IxlaLix.Display;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;


/// <summary>
/// The layout every state component opens: an optional image, the title, the body and the action
/// and footnote slots, in one centred column.
/// </summary>
public class StateComponent : ComponentBase
{
    /// <summary>
    /// Gets or sets the title.
    /// </summary>
    [Parameter]
    public string Title { get; set; }


    /// <summary>
    /// Gets or sets the body, rendered as markup.
    /// </summary>
    [Parameter]
    public MarkupString Body { get; set; }


    /// <summary>
    /// Gets or sets the image source; a blank source shows no image.
    /// </summary>
    [Parameter]
    public string Image { get; set; }


    /// <summary>
    /// Gets or sets the CSS width of the image; blank keeps the image's own size.
    /// </summary>
    [Parameter]
    public string ImageWidth { get; set; }


    /// <summary>
    /// Gets or sets the main calls to action, shown below the body.
    /// </summary>
    [Parameter]
    public RenderFragment PrimaryActions { get; set; }


    /// <summary>
    /// Gets or sets the secondary links, shown below the primary actions.
    /// </summary>
    [Parameter]
    public RenderFragment SecondaryActions { get; set; }


    /// <summary>
    /// Gets or sets the footnote, shown last.
    /// </summary>
    [Parameter]
    public RenderFragment FootNote { get; set; }


    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudStack>(0);
        builder.AddComponentParameter(1, "AlignItems", AlignItems.Center);
        builder.AddComponentParameter(2, "Class", "pa-6");
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(content =>
        {
            if (!string.IsNullOrWhiteSpace(Image))
            {
                content.OpenComponent<MudImage>(4);
                content.AddComponentParameter(5, "Src", Image);
                content.AddComponentParameter(6, "Style", string.IsNullOrWhiteSpace(ImageWidth) ? null : $"width: {ImageWidth}");
                content.CloseComponent();
            }

            content.OpenComponent<MudText>(7);
            content.AddComponentParameter(8, "Typo", Typo.h5);
            content.AddComponentParameter(9, "Align", Align.Center);
            content.AddComponentParameter(10, "ChildContent", (RenderFragment)(text => text.AddContent(11, Title)));
            content.CloseComponent();

            content.OpenComponent<MudText>(12);
            content.AddComponentParameter(13, "Typo", Typo.body1);
            content.AddComponentParameter(14, "Align", Align.Center);
            content.AddComponentParameter(15, "ChildContent", (RenderFragment)(text => text.AddContent(16, Body)));
            content.CloseComponent();

            content.AddContent(17, PrimaryActions);
            content.AddContent(18, SecondaryActions);
            content.AddContent(19, FootNote);
        }));
        builder.CloseComponent();
    }
}
