/*
 * Renders the example page and wires its two click handlers to the dialog helpers. The four
 * MudBlazor providers render first so the theme, popovers, dialogs and snackbars have a host. A
 * small container then holds an empty state, the Markdown article and a share button. The empty
 * state's button asks for confirmation and shows a success message only when the user confirms.
 * The share button opens a share dialog for the page's current address.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace Jalnovik.IxlaLix.Display.Example;

/// <summary>
/// The example's one page: an empty state whose button asks to confirm, a Markdown article and a
/// share button.
/// </summary>
[Route("/")]
public class Home : ComponentBase
{
    /// <summary>
    /// Markdown text passed unchanged to MarkdownArticle as its Content.
    /// </summary>
    private const string Article = "## About this page\n\nIt shows **Jalnovik.IxlaLix.Display** in a Blazor app:\n\n- an empty state with a confirm dialog\n- this Markdown article\n- a share dialog";

    /// <summary>
    /// Set by the framework before the component renders; the null-forgiving initializer only
    /// quiets nullable warnings.
    /// </summary>
    [Inject] private IDialogService DialogService { get; set; } = null!;
    [Inject] private ISnackbar Snackbar { get; set; } = null!;
    [Inject] private NavigationManager Navigation { get; set; } = null!;

    private async Task OnAddClick()
    {
        // Arguments are title, body, cancel label and confirm label in that order, as the
        // "Keep"/"Delete" buttons in DialogTests show.
        var dialog = await DialogService.Confirm("Add an item?", "The list is empty. Add its first item?", "Cancel", "Add");
        var result = await dialog.Result;

        // The pattern is false for both a null result and a cancelled one, so only the "Add"
        // button leads to the message.
        if (result is { Canceled: false })
        {
            Snackbar.Success("Item added");
        }
    }

    /// <summary>
    /// The address is read from NavigationManager at click time, so the shared link is whatever URL
    /// the page was opened at.
    /// </summary>
    private Task OnShareClick() => DialogService.WebShare(new Uri(Navigation.Uri), body: "Jalnovik.IxlaLix.Display example", message: "Have a look");

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudThemeProvider>(0);
        builder.CloseComponent();
        builder.OpenComponent<MudPopoverProvider>(1);
        builder.CloseComponent();
        builder.OpenComponent<MudDialogProvider>(2);
        builder.CloseComponent();
        builder.OpenComponent<MudSnackbarProvider>(3);
        builder.CloseComponent();

        builder.OpenComponent<MudContainer>(4);
        builder.AddComponentParameter(5, "MaxWidth", MaxWidth.Small);
        // The child fragment continues the numbering at 7 to 16; Blazor diffs frames by these
        // sequence numbers, so each must stay constant for its call site.
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<DataEmptyState>(7);
            content.AddComponentParameter(8, "PrimaryButtonLabel", "Add item");
            content.AddComponentParameter(9, "OnPrimaryButtonClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAddClick));
            content.CloseComponent();

            content.OpenComponent<MarkdownArticle>(10);
            content.AddComponentParameter(11, "Content", Article);
            content.CloseComponent();

            content.OpenComponent<MudButton>(12);
            content.AddComponentParameter(13, "Variant", Variant.Outlined);
            content.AddComponentParameter(14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnShareClick));
            content.AddComponentParameter(15, "ChildContent", (RenderFragment)(label => label.AddContent(16, "Share this page")));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
