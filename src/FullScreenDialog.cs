/*
 * Shows a title and a body in a MudBlazor dialog that by default opens fullscreen with no width
 * limit. OnInitialized copies the parameters into the inherited DialogOptions, and the render tree
 * fills the dialog from BodyContent or, failing that, the inherited Body string. When CloseButton
 * is set, an action button wired to the inherited OnCloseClick handler and labelled with the
 * inherited CloseButtonLabel is rendered; otherwise the actions area stays empty and unpadded.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace Jalnovik.IxlaLix.Display
{
    /// <summary>
    /// Dialog presented in fullscreen by default, with an optional close button.
    /// </summary>
    public class FullScreenDialog : InformationDialog
    {
        [Parameter]
        public MaxWidth MaxWidth { get; set; } = MaxWidth.False;

        /// <summary>
        /// Nothing in this class reacts to breakpoints, so the dialog keeps whatever fullscreen
        /// state this sets.
        /// </summary>
        [Parameter]
        public bool FullScreen { get; set; } = true;

        /// <summary>
        /// Overwritten in OnInitialized together with CloseOnEscapeKey, so both follow CloseButton.
        /// </summary>
        [Parameter]
        public bool BackdropClick { get; set; } = true;
        [Parameter]
        public bool LeftToRight { get; set; }

        /// <summary>
        /// Decides whether the action-row button is rendered, the padding of the actions area, and
        /// whether backdrop clicks and Escape close the dialog; the header close button in
        /// DialogOptions is enabled regardless.
        /// </summary>
        [Parameter]
        public bool CloseButton { get; set; }
        [Parameter]
        public bool HeaderFooterFixed { get; set; }
        [Parameter]
        public bool CloseOnEscapeKey { get; set; }
        [Parameter]
        public bool NoHeader { get; set; }
        /// <summary>
        /// Takes precedence over the inherited Body string when both are supplied.
        /// </summary>
        [Parameter]
        public RenderFragment BodyContent { get; set; }
        [Parameter]
        public EventCallback<bool> RememberChecked { get; set; }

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

            // Built once at initialization; CloseButton in these options is always true,
            // independent of the CloseButton parameter.
            DialogOptions = new DialogOptions()
            {
                MaxWidth = MaxWidth,
                FullWidth = true,
                BackdropClick = BackdropClick,
                CloseOnEscapeKey = CloseOnEscapeKey,
                FullScreen = FullScreen,
                CloseButton = true,
                NoHeader = NoHeader
            };
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddAttribute(1, "ContentClass", "pa-0");
            // With no button to show, pa-0 removes the padding so the empty actions area takes no
            // visible space.
            builder.AddAttribute(2, "ActionsClass", CloseButton ? "" : "pa-0");
            builder.AddAttribute(3, "TitleClass", "px-4");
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
                content.AddAttribute(13, "Class", "pa-0");
                // With HeaderFooterFixed the body is capped at the viewport height and scrolls
                // vertically; otherwise the style is empty.
                content.AddAttribute(14, "Style", HeaderFooterFixed ? "max-height: 100vh; overflow-y: scroll" : "");
                content.AddAttribute(15, "ChildContent", (RenderFragment)(inner =>
                {
                    // Example: BodyContent set means Body is ignored; BodyContent null and Body ""
                    // or null leaves the container empty.
                    if (BodyContent != null)
                    {
                        inner.AddContent(16, BodyContent);
                    }
                    else if (!string.IsNullOrEmpty(Body))
                    {
                        // Casting to MarkupString renders Body as raw HTML rather than encoded
                        // text.
                        inner.AddContent(17, (MarkupString)Body);
                    }
                }));
                content.CloseComponent();
            }));
            builder.AddAttribute(18, "DialogActions", (RenderFragment)(actions =>
            {
                // When CloseButton is false this fragment adds no frames at all.
                if (CloseButton)
                {
                    actions.OpenComponent<MudStack>(19);
                    actions.AddAttribute(20, "Class", "flex-grow-1");
                    actions.AddAttribute(21, "Row", true);
                    actions.AddAttribute(22, "Justify", Justify.FlexEnd);
                    actions.AddAttribute(23, "ChildContent", (RenderFragment)(stack =>
                    {
                        stack.OpenComponent<MudButton>(24);
                        // OnCloseClick is not declared in this class and is taken from the base
                        // type.
                        stack.AddAttribute(25, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCloseClick));
                        stack.AddAttribute(26, "Color", Color.Primary);
                        stack.AddAttribute(27, "ChildContent", (RenderFragment)(label =>
                        {
                            label.AddContent(28, CloseButtonLabel);
                        }));
                        stack.CloseComponent();
                    }));
                    actions.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }
    }
}
