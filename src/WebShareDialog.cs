/*
 * Builds a MudBlazor share dialog in code with no markup file. It shows a row of share-target icon
 * buttons above a read-only field holding the link, with a copy button beside it. OnInitialized
 * fills the DialogOptions and Title inherited from InformationDialog before the first render.
 * BuildRenderTree then hands MudDialog two fragments: the title and the content, which nests the
 * buttons and the link. Each button's callback forwards ShareUri, sometimes with ContentTitle or
 * Message, to the injected IWebShare. The copy button also shows a localized snackbar
 * confirmation.
 */
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using MudBlazor;
using IxlaLix.WebShare;
using Jalnovik.IxlaLix.Display.Resources;

namespace Jalnovik.IxlaLix.Display;

public class WebShareDialog : InformationDialog
{
    /// <summary>
    /// Inline SVG path markup used as icon strings for the buttons that have no LogoResource entry;
    /// MudIconButton renders the string as the icon's content.
    /// </summary>
    private const string TwitterIcon = "<path d=\"M22.46 6c-.77.35-1.6.58-2.46.69.88-.53 1.56-1.37 1.88-2.38-.83.5-1.75.85-2.72 1.05C18.37 4.5 17.26 4 16 4c-2.35 0-4.27 1.92-4.27 4.29 0 .34.04.67.11.98C8.28 9.09 5.11 7.38 3 4.79c-.37.63-.58 1.37-.58 2.15 0 1.49.75 2.81 1.91 3.56-.71 0-1.37-.2-1.950-.5v.03c0 2.08 1.48 3.82 3.44 4.21a4.22 4.22 0 0 1-1.93.07 4.28 4.28 0 0 0 4 2.98 8.521 8.521 0 0 1-5.33 1.84c-.34 0-.68-.02-1.02-.06C3.44 20.29 5.7 21 8.12 21 16 21 20.33 14.46 20.33 8.79c0-.19 0-.37-.01-.56.84-.6 1.56-1.36 2.14-2.23z\"/>";
    private const string LinkedInIcon = "<path d=\"M19 3a2 2 0 0 1 2 2v14a2 2 0 0 1-2 2H5a2 2 0 0 1-2-2V5a2 2 0 0 1 2-2h14m-.5 15.5v-5.3a3.26 3.26 0 0 0-3.26-3.26c-.85 0-1.84.52-2.32 1.3v-1.11h-2.79v8.37h2.79v-4.93c0-.77.62-1.4 1.39-1.4a1.4 1.4 0 0 1 1.4 1.4v4.93h2.79M6.88 8.56a1.68 1.68 0 0 0 1.68-1.68c0-.93-.75-1.69-1.68-1.69a1.69 1.69 0 0 0-1.69 1.69c0 .93.76 1.68 1.69 1.68m1.39 9.94v-8.37H5.5v8.37h2.77z\"/>";
    private const string WhatsAppIcon = "<path d=\"M16.75 13.96c.25.13.41.2.46.3.06.11.04.61-.21 1.18-.2.56-1.24 1.1-1.7 1.12-.46.02-.47.36-2.96-.73-2.49-1.09-3.99-3.75-4.11-3.92-.12-.17-.96-1.38-.92-2.61.05-1.22.69-1.8.95-2.04.24-.26.51-.29.68-.26h.47c.15 0 .36-.06.55.45l.69 1.87c.06.13.1.28.01.44l-.27.41-.39.42c-.12.12-.26.25-.12.5.12.26.62 1.09 1.32 1.78.91.88 1.71 1.17 1.95 1.3.24.14.39.12.54-.04l.81-.94c.19-.25.35-.19.58-.11l1.67.88M12 2a10 10 0 0 1 10 10 10 10 0 0 1-10 10c-1.97 0-3.8-.57-5.35-1.55L2 22l1.55-4.65A9.969 9.969 0 0 1 2 12 10 10 0 0 1 12 2m0 2a8 8 0 0 0-8 8c0 1.72.54 3.31 1.46 4.61L4.5 19.5l2.89-.96A7.95 7.95 0 0 0 12 20a8 8 0 0 0 8-8 8 8 0 0 0-8-8z\"/>";
    private const string RedditIcon = "<path d=\"M22 12.14a2.19 2.19 0 0 0-3.71-1.57 10.93 10.93 0 0 0-5.86-1.87l1-4.7 3.27.71a1.56 1.56 0 1 0 .16-.76l-3.64-.77c-.11-.02-.22 0-.29.06-.09.05-.14.14-.16.26l-1.11 5.22c-2.33.07-4.43.78-5.950 1.86A2.2 2.2 0 0 0 4.19 10a2.16 2.16 0 0 0-.9 4.15 3.6 3.6 0 0 0-.05.66c0 3.37 3.92 6.12 8.76 6.12s8.76-2.73 8.76-6.12c0-.21-.01-.44-.05-.66A2.21 2.21 0 0 0 22 12.14M7 13.7c0-.86.68-1.56 1.54-1.56s1.56.7 1.56 1.56a1.56 1.56 0 0 1-1.56 1.56c-.86.02-1.54-.7-1.54-1.56m8.71 4.14C14.63 18.92 12.59 19 12 19c-.61 0-2.65-.1-3.71-1.16a.4.4 0 0 1 0-.57.4.4 0 0 1 .57 0c.68.68 2.14.91 3.14.91s2.47-.23 3.14-.91a.4.4 0 0 1 .57 0c.14.16.14.41 0 .57m-.29-2.56c-.86 0-1.56-.7-1.56-1.56a1.56 1.56 0 0 1 1.56-1.56c.86 0 1.58.7 1.58 1.56a1.6 1.6 0 0 1-1.58 1.56z\"/>";
    private const string TelegramIcon = "<path d=\"M9.78 18.65l.28-4.23 7.68-6.92c.34-.31-.07-.46-.52-.19L7.74 13.3 3.64 12c-.88-.25-.89-.86.2-1.3l15.97-6.16c.73-.33 1.43.18 1.15 1.3l-2.72 12.81c-.19.91-.74 1.13-1.5.71L12.6 16.3l-1.99 1.93c-.23.23-.42.42-.83.42z\"/>";
    private const string EmailIcon = "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M22 6c0-1.1-.9-2-2-2H4c-1.1 0-2 .9-2 2v12c0 1.1.9 2 2 2h16c1.1 0 2-.9 2-2V6zm-2 0l-8 5-8-5h16zm0 12H4V8l8 5 8-5v10z\"/>";
    private const string SmsIcon = "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M20 2H4c-1.1 0-2 .9-2 2v18l4-4h14c1.1 0 2-.9 2-2V4c0-1.1-.9-2-2-2zm0 14H5.17L4 17.17V4h16v12zM7 9h2v2H7zm8 0h2v2h-2zm-4 0h2v2h-2z\"/>";
    private const string MoreIcon = "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M6 10c-1.1 0-2 .9-2 2s.9 2 2 2 2-.9 2-2-.9-2-2-2zm12 0c-1.1 0-2 .9-2 2s.9 2 2 2 2-.9 2-2-.9-2-2-2zm-6 0c-1.1 0-2 .9-2 2s.9 2 2 2 2-.9 2-2-.9-2-2-2z\"/>";
    private const string CopyIcon = "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M16 1H4c-1.1 0-2 .9-2 2v14h2V3h12V1zm3 4H8c-1.1 0-2 .9-2 2v14c0 1.1.9 2 2 2h11c1.1 0 2-.9 2-2V7c0-1.1-.9-2-2-2zm0 16H8V7h11v14z\"/>";

    /// <summary>
    /// Read only once, in OnInitialized, so setting a new value after the dialog has initialized
    /// does not change DialogOptions.
    /// </summary>
    [Parameter] public MaxWidth MaxWidth { get; set; } = MaxWidth.Small;

    [Inject] private IWebShare WebShare { get; set; } = null!;
    [Inject] private ISnackbar Snackbar { get; set; } = null!;
    [Inject] private IStringLocalizer<WebShareDialogResource> WebShareLocalizer { get; set; } = null!;

    /// <summary>
    /// Every share handler reads this value, and several call ToString on it, so it must be set
    /// before any button is clicked.
    /// </summary>
    [Parameter] public Uri ShareUri { get; set; } = null!;
    [Parameter] public string ContentTitle { get; set; } = null!;
    [Parameter] public string Message { get; set; } = null!;
    [Parameter] public bool LeftToRight { get; set; } = false;

    /// <summary>
    /// Runs before the first render, so the options and title are in place when BuildRenderTree
    /// first reads them.
    /// </summary>
    protected override void OnInitialized()
    {
        // BackdropClick and CloseOnEscapeKey let the user dismiss the dialog by clicking outside
        // it or pressing Escape. CloseButton with NoHeader false keeps the header visible, and the
        // header is where RenderTitle's content appears.
        DialogOptions = new()
        {
            MaxWidth = MaxWidth,
            FullWidth = true,
            BackdropClick = true,
            CloseOnEscapeKey = true,
            FullScreen = false,
            CloseButton = true,
            NoHeader = false
        };

        // Keeps a title the caller set and falls back to the localized default when Title is null
        // or empty.
        Title = string.IsNullOrEmpty(Title) ? WebShareLocalizer[WebShareDialogResource.WebShare_DialogTitle] : Title;
    }

    /// <summary>
    /// The snackbar is shown only after the clipboard call completes, so if that call throws, no
    /// confirmation appears.
    /// </summary>
    public async Task OnCopyButtonClick()
    {
        await WebShare.ShareWithClipboardAsync(ShareUri.ToString()).ConfigureAwait(false);

        // This writes the position onto the injected service's Configuration rather than onto this
        // one message, so it also holds for later snackbars from the same service.
        Snackbar.Configuration.PositionClass = Defaults.Classes.Position.BottomCenter;
        Snackbar.Information(WebShareLocalizer[WebShareDialogResource.WebShare_LinkCoppiedMessage], "Action");
    }

    public async Task OnEmailButtonClick()
    {
        await WebShare.ShareWithEmailAsync(ContentTitle, ShareUri.ToString(), null).ConfigureAwait(false);
    }

    public async Task OnSmsButtonClick()
    {
        await WebShare.ShareWithSmsAsync(ShareUri.ToString(), "").ConfigureAwait(false);
    }

    public async Task OnFacebookButtonClick()
    {
        await WebShare.ShareOnFacebookAsync(ShareUri).ConfigureAwait(false);

    }

    public async Task OnTwitterButtonClick()
    {
        await WebShare.ShareOnTwitterAsync(Message, ShareUri, null, null).ConfigureAwait(false);
    }

    public async Task OnLinkedInButtonClick()
    {
        await WebShare.ShareOnLinkedInAsync(ShareUri).ConfigureAwait(false);
    }

    public async Task OnLineButtonClick()
    {
        await WebShare.ShareOnLineAsync(ShareUri).ConfigureAwait(false);
    }

    public async Task OnWhatsAppButtonClick()
    {
        await WebShare.ShareOnWhatsAppAsync(ShareUri.ToString()).ConfigureAwait(false);
    }

    public async Task OnRedditButtonClick()
    {
        await WebShare.ShareOnRedditAsync(ContentTitle, ShareUri).ConfigureAwait(false);
    }

    public async Task OnTelegramButtonClick()
    {
        await WebShare.ShareOnTelegramAsync(Message, ShareUri).ConfigureAwait(false);
    }

    public async Task OnViberButtonClick()
    {
        await WebShare.ShareOnViberAsync(ShareUri.ToString()).ConfigureAwait(false);
    }

    public async Task OnMoreButtonClick()
    {
        // Passes the title, message and link together to the platform share call behind the "More"
        // button, unlike most other targets, which receive only part of them.
        await WebShare.ShareWithPlatformApiAsync(ContentTitle, Message, ShareUri).ConfigureAwait(false);
    }

    /// <summary>
    /// Sequence numbers are literals local to each builder method. Blazor's diff relies on them
    /// staying the same between renders, so they should not be computed or reordered at runtime.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDialog>(0);
        builder.AddComponentParameter(1, "ContentClass", "pb-6");
        // Both fragments are cast method groups, so they run during MudDialog's own render and
        // read Title and ShareUri as they are at that moment.
        builder.AddAttribute(2, "TitleContent", (RenderFragment)RenderTitle);
        builder.AddAttribute(3, "DialogContent", (RenderFragment)RenderContent);
        builder.CloseComponent();
    }

    private void RenderTitle(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(0);
        // Typo.h1 makes MudText emit a heading element, and the h5 class then styles it at a
        // smaller size.
        builder.AddComponentParameter(1, "Typo", Typo.h1);
        builder.AddComponentParameter(2, "Class", "mud-typography-h5");
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(text =>
        {
            text.OpenElement(0, "strong");
            text.AddContent(1, Title);
            text.CloseElement();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Emits two sibling stacks in one fragment: a centered, wrapping row of share buttons, then a
    /// vertically centered row for the link field and copy button. Their sequence numbers continue
    /// from 5 so the two stacks stay distinct.
    /// </summary>
    private void RenderContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudStack>(0);
        builder.AddComponentParameter(1, "Row", true);
        builder.AddComponentParameter(2, "Class", "mb-5 flex-wrap");
        builder.AddComponentParameter(3, "Justify", Justify.Center);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)RenderShareButtons);
        builder.CloseComponent();

        builder.OpenComponent<MudStack>(5);
        builder.AddComponentParameter(6, "Row", true);
        builder.AddComponentParameter(7, "AlignItems", AlignItems.Center);
        builder.AddAttribute(8, "ChildContent", (RenderFragment)RenderLink);
        builder.CloseComponent();
    }

    /// <summary>
    /// The call order sets the on-screen order of the buttons. Because every call reuses
    /// AddShareButton's sequence numbers, the diff matches buttons by position, so inserting or
    /// removing one affects how the buttons after it are updated.
    /// </summary>
    private void RenderShareButtons(RenderTreeBuilder builder)
    {
        AddShareButton(builder, LogoResource.Facebook, "Facebook", OnFacebookButtonClick);
        AddShareButton(builder, TwitterIcon, "Twitter", OnTwitterButtonClick);
        AddShareButton(builder, LinkedInIcon, "LinkedIn", OnLinkedInButtonClick);
        AddShareButton(builder, LogoResource.Line, "LINE", OnLineButtonClick);
        AddShareButton(builder, WhatsAppIcon, "WhatsApp", OnWhatsAppButtonClick);
        AddShareButton(builder, RedditIcon, "Reddit", OnRedditButtonClick);
        AddShareButton(builder, TelegramIcon, "Telegram", OnTelegramButtonClick);
        AddShareButton(builder, LogoResource.Viber, "Viber", OnViberButtonClick);
        AddShareButton(builder, LogoResource.Kakao, "Kakao", OnViberButtonClick);
        AddShareButton(builder, LogoResource.Weibo, "Weibo", OnViberButtonClick);
        // The email and "More" labels come from the localizer, while the other labels are fixed
        // strings.
        AddShareButton(builder, EmailIcon, WebShareLocalizer[WebShareDialogResource.WebShare_Email], OnEmailButtonClick);
        AddShareButton(builder, SmsIcon, "SMS", OnSmsButtonClick);
        AddShareButton(builder, MoreIcon, WebShareLocalizer[WebShareDialogResource.WebShare_More], OnMoreButtonClick);
    }

    /// <summary>
    /// Renders one large, Info-colored icon button and uses the title as its tooltip text.
    /// EventCallback.Factory.Create with this as the receiver makes Blazor re-render the component
    /// after onClick's task completes.
    /// </summary>
    private void AddShareButton(RenderTreeBuilder builder, string icon, string title, Func<Task> onClick)
    {
        builder.OpenComponent<MudIconButton>(0);
        builder.AddComponentParameter(1, "Icon", icon);
        builder.AddComponentParameter(2, "Size", Size.Large);
        builder.AddComponentParameter(3, "Color", Color.Info);
        builder.AddComponentParameter(4, "Title", title);
        builder.AddComponentParameter(5, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
        builder.CloseComponent();
    }

    private void RenderLink(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudField>(0);
        builder.AddComponentParameter(1, "Variant", Variant.Outlined);
        // Passing the Uri object to AddContent renders its string form as the text of the outlined
        // field.
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(field => field.AddContent(0, ShareUri)));
        builder.CloseComponent();

        builder.OpenComponent<MudIconButton>(3);
        builder.AddComponentParameter(4, "Icon", CopyIcon);
        builder.AddComponentParameter(5, "Color", Color.Info);
        builder.AddComponentParameter(6, "Title", "Copy");
        // Bound to OnCopyButtonClick, so this button both copies the link and shows the snackbar
        // confirmation.
        builder.AddComponentParameter(7, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCopyButtonClick));
        builder.CloseComponent();
    }
}
