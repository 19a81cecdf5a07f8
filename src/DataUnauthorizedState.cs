namespace Jalnovik.IxlaLix.Display;

using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jalnovik.IxlaLix.Display.Resources;


/// <summary>
/// Renders a themed unauthorized state for embedded data surfaces.
/// </summary>
public class DataUnauthorizedState : ComponentBase
{
    /// <summary>
    /// Gets or sets the primary message title.
    /// </summary>
    [Parameter]
    [Required(AllowEmptyStrings = false)]
    public string Title { get; set; } = StateComponentResource.DataUnauthorizedState_Title;


    /// <summary>
    /// Gets or sets the primary message body.
    /// </summary>
    [Parameter]
    [Required(AllowEmptyStrings = false)]
    public MarkupString Body { get; set; } = new(StateComponentResource.DataUnauthorizedState_Body);


    /// <summary>
    /// Gets or sets the illustration source.
    /// </summary>
    [Parameter]
    public string Image { get; set; } = string.Empty;


    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Renders title, body and a 100px-wide image only. No actions or footnote are passed, so
        // this state offers the user no way onward.
        builder.OpenComponent<StateComponent>(0);
        builder.AddComponentParameter(1, "Title", Title);
        builder.AddComponentParameter(2, "Body", Body);
        builder.AddComponentParameter(3, "Image", Image);
        builder.AddComponentParameter(4, "ImageWidth", "100px");
        builder.CloseComponent();
    }
}
