using System.Diagnostics.CodeAnalysis;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using MudBlazor;

using Jalnovik.IxlaLix.Core;

namespace Jalnovik.IxlaLix.Display
{
	/// <summary>
	/// Extension methods to simplify the use MudDialog
	/// </summary>
	public static class DialogExtensions
	{
		/// <summary>
		/// Display Informational content within a MessageDialog
		/// </summary>
		/// <param name="dialogService"></param>
		/// <param name="title"></param>
		/// <param name="body"></param>
		/// <param name="closeButtonLabel"></param>
		/// <param name="dialogOptions"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		public static Task<IDialogReference> Information([NotNull] this IDialogService dialogService, string title = "", string body = "", string closeButtonLabel = "Close", DialogOptions dialogOptions = null)
		{
			// Throws before any options are read, so a null service never reaches
			// JalnovikDefaultUI.
			ArgumentNullException.ThrowIfNull(dialogService);

			// A null dialogOptions falls back to the shared default options object, so every
			// dialog without explicit options shares that one instance.
			if (dialogOptions == null)
				dialogOptions = JalnovikDefaultUI.DialogOptions;

			// An empty title string is passed to ShowAsync because the dialog component renders
			// its own Title parameter. The caller gets the reference without awaiting the result,
			// so closing and reading the result stay with the caller.
			return dialogService.ShowAsync<InformationDialog>("", new DialogParameters
			{
				{ nameof(InformationDialog.Title), title },
				{ nameof(InformationDialog.Body), body },
				{ nameof(InformationDialog.CloseButtonLabel), closeButtonLabel },
				{ nameof(InformationDialog.DialogOptions), dialogOptions }
			});
		}

		/// <summary>
		/// Display an Error within a MessageDialog
		/// </summary>
		/// <param name="dialogService"></param>
		/// <param name="title"></param>
		/// <param name="body"></param>
		/// <param name="closeButtonLabel"></param>
		/// <param name="dialogOptions"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		public static Task<IDialogReference> Error([NotNull] this IDialogService dialogService, string title = "", string body = "", string closeButtonLabel = "Close", DialogOptions dialogOptions = null)
		{
			ArgumentNullException.ThrowIfNull(dialogService);

			if (dialogOptions == null)
				dialogOptions = JalnovikDefaultUI.DialogOptions;

			// Same parameter shape as Information; only the dialog component differs, so the two
			// stay interchangeable for callers.
			return dialogService.ShowAsync<ErrorDialog>("", new DialogParameters
			{
				{ nameof(ErrorDialog.Title), title },
				{ nameof(ErrorDialog.Body), body },
				{ nameof(ErrorDialog.CloseButtonLabel), closeButtonLabel },
				{ nameof(ErrorDialog.DialogOptions), dialogOptions }
			});
		}

		/// <summary>
		/// Prompts the user to confirm or dismiss some action.
		/// </summary>
		/// <param name="dialogService"></param>
		/// <param name="title"></param>
		/// <param name="body"></param>
		/// <param name="cancelButtonLabel"></param>
		/// <param name="confirmButtonLabel"></param>
		/// <param name="dialogOptions"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		public static Task<IDialogReference> Confirm([NotNull] this IDialogService dialogService, string title = "", string body = "", string cancelButtonLabel = "Cancel", string confirmButtonLabel = "Okay", DialogOptions dialogOptions = null)
		{
			ArgumentNullException.ThrowIfNull(dialogService);

			if (dialogOptions == null)
				dialogOptions = JalnovikDefaultUI.DialogOptions;

			// The confirm outcome is not returned here; callers read it from the returned dialog
			// reference.
			return dialogService.ShowAsync<ConfirmDialog>("", new DialogParameters
			{
				{ nameof(ConfirmDialog.Title), title },
				{ nameof(ConfirmDialog.Body), body },
				{ nameof(ConfirmDialog.CancelButtonLabel), cancelButtonLabel },
				{ nameof(ConfirmDialog.ConfirmButtonLabel), confirmButtonLabel },
				{ nameof(ConfirmDialog.DialogOptions), dialogOptions }
			});
		}

		/// <summary>
		/// Displays suggested content within a SuggestDialog. These can either be web site updates or new Cookie storage suggestions
		/// </summary>
		/// <param name="dialogService"></param>
		/// <param name="title"></param>
		/// <param name="body"></param>
		/// <param name="suggestButtonLabel"></param>
		/// <param name="closeButtonLabel"></param>
		/// <param name="dialogOptions"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		public static Task<IDialogReference> Suggest([NotNull] this IDialogService dialogService, EventCallback<MouseEventArgs> onSuggestButtonClick, string title = "", string body = "", string suggestButtonLabel = "Action", string closeButtonLabel = "Close", DialogOptions dialogOptions = null)
		{
			ArgumentNullException.ThrowIfNull(dialogService);

			if (dialogOptions == null)
				dialogOptions = JalnovikDefaultUI.DialogOptions;

			// onSuggestButtonClick is required and comes first because the dialog has nothing to
			// do on its suggest button without it; an unset callback is still passed through as
			// is.
			return dialogService.ShowAsync<SuggestDialog>("", new DialogParameters
			{
				{ nameof(SuggestDialog.Title), title },
				{ nameof(SuggestDialog.Body), body },
				{ nameof(SuggestDialog.CloseButtonLabel), closeButtonLabel },
				{ nameof(SuggestDialog.SuggestButtonLabel), suggestButtonLabel },
				{ nameof(SuggestDialog.OnSuggestButtonClick), onSuggestButtonClick },
				{ nameof(SuggestDialog.DialogOptions), dialogOptions }
			});
		}

		/// <summary>
		/// A dialog that presents a progress indicator to the user while some action is occurring.
		/// </summary>
		/// <param name="dialogService"></param>
		/// <param name="onProgress"></param>
		/// <param name="body"></param>
		/// <param name="suggestButtonLabel"></param>
		/// <param name="closeButtonLabel"></param>
		/// <param name="dialogOptions"></param>
		/// <returns></returns>
		[Obsolete("Incomplete. Do not use", true)]
		public static Task<IDialogReference> Progress([NotNull] this IDialogService dialogService, EventCallback<MouseEventArgs> onProgress, string body = "", string suggestButtonLabel = "Action", string closeButtonLabel = "Close", DialogOptions dialogOptions = null)
		{
			ArgumentNullException.ThrowIfNull(dialogService);

			if (dialogOptions == null)
				dialogOptions = JalnovikDefaultUI.DialogOptions;

			// Body is handed to RunningTask and closeButtonLabel to CancelButtonLabel, while
			// onProgress and suggestButtonLabel are never passed, so the dialog receives only
			// these three parameters.
			return dialogService.ShowAsync<ProgressDialog>("", new DialogParameters
			{
				{ nameof(ProgressDialog.RunningTask), body },
				{ nameof(ProgressDialog.CancelButtonLabel), closeButtonLabel },
				{ nameof(ProgressDialog.DialogOptions), dialogOptions }
			});
		}

		/// <summary>
		/// Allows for the share of the current page from within a Dialog
		/// </summary>
		/// <param name="dialogService"></param>
		/// <param name="shareUri"></param>
		/// <param name="title"></param>
		/// <param name="body"></param>
		/// <param name="message"></param>
		/// <param name="dialogOptions"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		public static Task<IDialogReference> WebShare([NotNull] this IDialogService dialogService, Uri shareUri, string title = "", string body = "", string message = "", DialogOptions dialogOptions = null)
		{
			ArgumentNullException.ThrowIfNull(dialogService);

			if (dialogOptions == null)
				dialogOptions = JalnovikDefaultUI.DialogOptions;

			// The body argument maps to ContentTitle rather than a Body parameter, so callers
			// supplying body text set the heading inside the share content.
			return dialogService.ShowAsync<WebShareDialog>("", new DialogParameters
			{
				{ nameof(WebShareDialog.Title), title },
				{ nameof(WebShareDialog.ContentTitle), body },
				{ nameof(WebShareDialog.Message), message },
				{ nameof(WebShareDialog.ShareUri), shareUri },
				{ nameof(WebShareDialog.DialogOptions), dialogOptions }
			});
		}

		/// <summary>
		/// Dynamically create a form based upon a class model.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="dialogService"></param>
		/// <param name="title"></param>
		/// <param name="item"></param>
		/// <param name="onSubmit"></param>
		/// <param name="dialogOptions"></param>
		/// <param name="currentPageUrl"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		public static Task<IDialogReference> DynamicForm<T>([NotNull] this IDialogService dialogService, string title, T item, EventCallback<T> onSubmit, DialogOptions dialogOptions = null, string currentPageUrl = null) where T : class, new()
		{
			ArgumentNullException.ThrowIfNull(dialogService);

			if (dialogOptions == null)
				dialogOptions = JalnovikDefaultUI.DialogOptions;

			// T must be a class with a public parameterless constructor, matching the constraint
			// on DynamicFormDialog<T>; currentPageUrl may stay null.
			return dialogService.ShowAsync<DynamicFormDialog<T>>("", new DialogParameters
			{
				{ nameof(DynamicFormDialog<T>.Title), title },
				{ nameof(DynamicFormDialog<T>.Item), item },
				{ nameof(DynamicFormDialog<T>.OnSubmit), onSubmit },
				{ nameof(DynamicFormDialog<T>.DialogOptions), dialogOptions },
				{ nameof(DynamicFormDialog<T>.CurrentPageUrl), currentPageUrl }
			});
		}

		/// <summary>
		/// Annoucement that can be embedded into the Navigation Header
		/// </summary>
		/// <param name="dialogService"></param>
		/// <param name="widgetId"></param>
		/// <param name="title"></param>
		/// <param name="body"></param>
		/// <param name="closeButtonLabel"></param>
		/// <param name="rememberedLabel"></param>
		/// <param name="isDisplayRememberCheckbox"></param>
		/// <param name="maxWidth"></param>
		/// <param name="image"></param>
		/// <param name="contentType"></param>
		/// <param name="classImage"></param>
		/// <param name="rememberChecked"></param>
		/// <param name="headerFooterFixed"></param>
		/// <param name="dialogOptions"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		public static Task<IDialogReference> Announcement([NotNull] this IDialogService dialogService, string widgetId, string title, string body, MaxWidth maxWidth, Uri image, ContentType contentType, string classImage, EventCallback<bool> rememberChecked, string closeButtonLabel = "Close", string rememberedLabel = "Don't show again", bool isDisplayRememberCheckbox = false, bool headerFooterFixed = false, DialogOptions dialogOptions = null)
		{
			// Required arguments come before the optional ones, so every announcement must state
			// its size, image, content type and remember callback.
			ArgumentNullException.ThrowIfNull(dialogService);

			if (dialogOptions == null)
				dialogOptions = JalnovikDefaultUI.DialogOptions;

			// widgetId becomes the dialog Id, and the "don't show again" choice is reported only
			// through rememberChecked; this method stores nothing itself.
			return dialogService.ShowAsync<AnnouncementDialog>("", new DialogParameters
			{
				{ nameof(AnnouncementDialog.Id), widgetId },
				{ nameof(AnnouncementDialog.Title), title },
				{ nameof(AnnouncementDialog.Body), body },
				{ nameof(AnnouncementDialog.CloseButtonLabel), closeButtonLabel },
				{ nameof(AnnouncementDialog.RememberedLabel), rememberedLabel },
				{ nameof(AnnouncementDialog.IsDisplayRememberedCheckbox), isDisplayRememberCheckbox },
				{ nameof(AnnouncementDialog.MaxWidth), maxWidth },
				{ nameof(AnnouncementDialog.Image), image },
				{ nameof(AnnouncementDialog.ClassImage), classImage },
				{ nameof(AnnouncementDialog.ContentType), contentType },
				{ nameof(AnnouncementDialog.RememberChecked), rememberChecked },
				{ nameof(AnnouncementDialog.HeaderFooterFixed), headerFooterFixed },
				{ nameof(AnnouncementDialog.CloseButton), true },
				{ nameof(AnnouncementDialog.DialogOptions), dialogOptions }
			});
		}
	}
}
