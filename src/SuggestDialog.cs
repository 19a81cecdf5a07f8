/*
 * Shows a title and an HTML body in a MudBlazor dialog with two actions: one cancels the dialog,
 * the other runs the caller's suggest callback and then closes the dialog with an OK result.
 * Unlike the dialogs above it derives straight from ComponentBase and receives its DialogOptions
 * as a parameter. Each time parameters are set, those options are pushed to the cascaded dialog
 * instance, so the dialog follows changes made while it is open.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Jalnovik.IxlaLix.Core;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;

namespace Jalnovik.IxlaLix.Display
{
    /// <summary>
    /// Dialog with a suggest-and-close action pair instead of a plain close button.
    /// </summary>
    public class SuggestDialog : ComponentBase
    {
        /// <summary>
        /// The dialog instance injected by MudBlazor's cascading dialog system.
        /// </summary>
        [CascadingParameter]
        IMudDialogInstance MudDialog { get; set; }

        [Parameter]
        public string Title { get; set; }
        /// <summary>
        /// EditorRequired only produces a build-time warning when the parameter is omitted; nothing
        /// here enforces it at run time.
        /// </summary>
        [Parameter, EditorRequired]
        public string Body { get; set; }
        [Parameter]
        public string CloseButtonLabel { get; set; }
        /// <summary>
        /// Invoked with no arguments, so the handler receives null for its MouseEventArgs rather
        /// than the click's event data.
        /// </summary>
        [Parameter]
        [Required]
        public EventCallback<MouseEventArgs> OnSuggestButtonClick { get; set; }
        [Parameter]
        public string SuggestButtonLabel { get; set; }
        /// <summary>
        /// Starts as a shared default options object from the core UI defaults.
        /// </summary>
        [Parameter]
        public DialogOptions DialogOptions { get; set; } = JalnovikDefaultUI.DialogOptionsBackdropClick;

        /// <summary>
        /// Runs after every parameter update, not just the first, so changed options reach the open
        /// dialog; a null DialogOptions falls back to the backdrop-click default before being
        /// applied.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if(DialogOptions == null)
            {
                DialogOptions = JalnovikDefaultUI.DialogOptionsBackdropClick;
            }
            await MudDialog.SetOptionsAsync(DialogOptions).ConfigureAwait(false);
        }

        private async Task OnSuggestClick()
        {
            // Fire the suggest callback first, then close with a success result.
            await OnSuggestButtonClick.InvokeAsync();
            // Ok(true) lets whoever awaits the dialog tell the suggest path apart from the close
            // button, which cancels.
            MudDialog.Close(DialogResult.Ok(true));
        }

        private void OnCloseClick()
        {
            // Cancel gives the awaiting caller a canceled result and skips the suggest callback
            // entirely.
            MudDialog.Cancel();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddAttribute(1, "TitleContent", (RenderFragment)(title =>
            {
                title.OpenComponent<MudText>(2);
                title.AddAttribute(3, "Class", "mud-typography-h5");
                title.AddAttribute(4, "ChildContent", (RenderFragment)(text =>
                {
                    text.OpenElement(5, "strong");
                    text.AddContent(6, Title);
                    text.CloseElement();
                }));
                title.CloseComponent();
            }));
            builder.AddAttribute(7, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudText>(8);
                content.AddAttribute(9, "ChildContent", (RenderFragment)(text =>
                {
                    // Casting to MarkupString renders Body as raw HTML rather than encoded text.
                    text.AddContent(10, (MarkupString)Body);
                }));
                content.CloseComponent();
            }));
            builder.AddAttribute(11, "DialogActions", (RenderFragment)(actions =>
            {
                // The close button comes first and the suggest button second, so the
                // primary-colored suggest action sits at the end of the row.
                actions.OpenComponent<MudButton>(12);
                actions.AddAttribute(13, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCloseClick));
                actions.AddAttribute(14, "Color", Color.Default);
                actions.AddAttribute(15, "ChildContent", (RenderFragment)(label =>
                {
                    label.AddContent(16, CloseButtonLabel);
                }));
                actions.CloseComponent();
                // Whitespace markup between the two buttons keeps them from rendering flush
                // against each other.
                actions.AddMarkupContent(17, "\n        ");
                actions.OpenComponent<MudButton>(18);
                actions.AddAttribute(19, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSuggestClick));
                actions.AddAttribute(20, "Color", Color.Primary);
                actions.AddAttribute(21, "ChildContent", (RenderFragment)(label =>
                {
                    label.AddContent(22, SuggestButtonLabel);
                }));
                actions.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
