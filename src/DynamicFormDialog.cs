/*
 * Shows an editable form for one model instance inside a MudBlazor dialog and hands the filled-in
 * instance to the caller on submit. OnInitialized turns the parameters into the inherited
 * DialogOptions, with backdrop clicks and the Escape key both tied to CloseButton. The render tree
 * places a breakpoint provider beside the dialog so that OnBreakpointChanged can toggle fullscreen
 * as the viewport changes. The form's submit and cancel events route to OnDialogSubmit and
 * OnCancelButtonClick, which close or cancel the cascaded dialog instance.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using Jalnovik.IxlaLix.Inputs.DynamicForms;
using System.Threading.Tasks;

namespace Jalnovik.IxlaLix.Display
{
    /// <summary>
    /// Dialog that hosts a dynamic form, switches to fullscreen on extra-small
    /// viewports and reports submits through an <see cref="EventCallback{T}"/>.
    /// </summary>
    /// <typeparam name="T">The form model type; must be a reference type with a parameterless constructor.</typeparam>
    public class DynamicFormDialog<T> : InformationDialog where T:class,new()
    {
        /// <summary>
        /// The item being edited; defaults to a fresh instance created at component construction.
        /// </summary>
        [Parameter]
        public T Item { get; set; } = new();

        /// <summary>
        /// Width cap for the dialog itself; the container inside is given MaxWidth.False so it
        /// fills whatever width the dialog allows.
        /// </summary>
        [Parameter]
        public MaxWidth MaxWidth { get; set; } = MaxWidth.Small;

        /// <summary>
        /// Sets only the starting fullscreen state; a later breakpoint report handled by
        /// OnBreakpointChanged replaces it.
        /// </summary>
        [Parameter]
        public bool FullScreen { get; set; } = false;

        /// <summary>
        /// Whatever the caller passes here or for CloseOnEscapeKey is overwritten in OnInitialized
        /// to match CloseButton.
        /// </summary>
        [Parameter]
        public bool BackdropClick { get; set; } = true;
        [Parameter]
        public bool LeftToRight { get; set; }

        [Parameter]
        public bool CloseButton { get; set; }
        [Parameter]
        public bool HeaderFooterFixed { get; set; }
        [Parameter]
        public bool CloseOnEscapeKey { get; set; }
        [Parameter]
        public bool NoHeader { get; set; }
        /// <summary>
        /// Receives the same Item instance the form edited and is awaited before the dialog closes.
        /// </summary>
        [Parameter]
        public EventCallback<T> OnSubmit { get; set; }

        /// <summary>
        /// Passed through unchanged to the form component.
        /// </summary>
        [Parameter]
        public string CurrentPageUrl { get; set; }

        /// <summary>
        /// The options are built once here, so parameter changes after initialization do not reach
        /// them. Example: CloseButton true sets BackdropClick and CloseOnEscapeKey to true;
        /// CloseButton false sets both to false, so neither a backdrop click nor Escape closes the
        /// dialog.
        /// </summary>
        protected override void OnInitialized()
        {
            if(CloseButton)
            {
                BackdropClick = true;
                CloseOnEscapeKey = true;
            }
            else
            {
                BackdropClick = false;
                CloseOnEscapeKey = false;
            }

            DialogOptions = new DialogOptions() 
            {
                MaxWidth = MaxWidth,
                FullWidth = true,
                BackdropClick = BackdropClick,
                CloseOnEscapeKey = CloseOnEscapeKey,
                FullScreen = FullScreen,
                CloseButton = CloseButton,
                NoHeader = NoHeader
            };
        }

        // Submits the dialog, hands the populated item back to the caller, and
        // replaces the item with a fresh instance for the next round.
        private async Task OnDialogSubmit()
        {
            // Awaiting the callback first lets the caller finish its work before the dialog result
            // is delivered; if the callback throws, the dialog stays open and Item is not
            // replaced.
            await OnSubmit.InvokeAsync(Item);
            MudDialog.Close(DialogResult.Ok(true));
            // Replacing Item after closing gives the next render a blank model, while the caller
            // keeps its reference to the submitted one.
            Item = new T();
        }

        private void OnCancelButtonClick()
        {
            // Cancel rather than Close, so whoever awaits the dialog sees a canceled result
            // instead of Ok(true).
            MudDialog.Cancel();
        }

        // Goes fullscreen in the extra-small range and drops out of it otherwise.
        private async Task OnBreakpointChanged(Breakpoint breakpoint)
        {
            if(breakpoint == Breakpoint.Xs)
            {
                // DialogOptions is a record, so the with expression copies the current options
                // with only FullScreen changed before pushing them back.
                await MudDialog.SetOptionsAsync(MudDialog.Options with { FullScreen = true });
            }
            else
            {
                // Any breakpoint other than Xs clears fullscreen, even when the FullScreen
                // parameter started the dialog in fullscreen.
                await MudDialog.SetOptionsAsync(MudDialog.Options with { FullScreen = false });
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals so Blazor's diffing can match frames across
            // renders; each new frame needs its own unique number.
            builder.OpenComponent<MudBreakpointProvider>(0);
            builder.AddAttribute(1, "OnBreakpointChanged", EventCallback.Factory.Create<Breakpoint>(this, OnBreakpointChanged));
            builder.CloseComponent();
            builder.AddMarkupContent(2, "\n\n");
            builder.OpenComponent<MudBlazor.MudDialog>(3);
            builder.AddAttribute(4, "TitleContent", (RenderFragment)(title =>
            {
                title.OpenComponent<MudText>(5);
                title.AddAttribute(6, "Typo", Typo.h1);
                title.AddAttribute(7, "Class", "mud-typography-h5");
                title.AddAttribute(8, "ChildContent", (RenderFragment)(text =>
                {
                    text.OpenElement(9, "strong");
                    text.AddContent(10, Title);
                    text.CloseElement();
                }));
                title.CloseComponent();
            }));
            builder.AddAttribute(11, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudContainer>(12);
                content.AddAttribute(13, "MaxWidth", MaxWidth.False);
                content.AddAttribute(14, "Class", "pa-0");
                // With HeaderFooterFixed the body is capped at 500px and scrolls vertically;
                // otherwise the style is empty.
                content.AddAttribute(15, "Style", HeaderFooterFixed ? "max-height: 500px; overflow-y: scroll" : "");
                content.AddAttribute(16, "ChildContent", (RenderFragment)(form =>
                {
                    form.OpenComponent<MudDynamicFormV2<T>>(17);
                    // After a submit Item is a fresh T, so the next render binds the form to the
                    // new instance.
                    form.AddAttribute(18, "Model", Item);
                    // The factory adapts the parameterless handlers to EditContext callbacks; the
                    // EditContext the form passes is discarded.
                    form.AddAttribute(19, "OnSubmit", EventCallback.Factory.Create<EditContext>(this, OnDialogSubmit));
                    form.AddAttribute(20, "ShowCancelButton", true);
                    form.AddAttribute(21, "OnCancel", EventCallback.Factory.Create<EditContext>(this, OnCancelButtonClick));
                    form.AddAttribute(22, "CurrentPageUrl", CurrentPageUrl);
                    form.CloseComponent();
                }));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
