using System.Diagnostics.CodeAnalysis;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using MudBlazor;

using Jalnovik.IxlaLix.Core;

namespace Jalnovik.IxlaLix.Display
{
	/// <summary>
	/// Extension methods to simplify the use ISnackbar component
	/// </summary>
	public static class SnackbarExtensions
	{
		/// <summary>
		/// Displays an information message
		/// </summary>
		/// <param name="snackbar"></param>
		/// <param name="message"></param>
		/// <param name="actionLabel">this value defaults to <b>Action</b> or if null empty</param>
		/// <param name="onActionClick"></param>
		/// <param name="persist"></param>
		/// <exception cref="ArgumentNullException"></exception>
		public static void Information([NotNull] this ISnackbar snackbar, string message, string actionLabel = "Action", EventCallback<MouseEventArgs>? onActionClick = null, bool persist = false)
		{
			// Throws before the options are built, so a null snackbar creates no callbacks.
			ArgumentNullException.ThrowIfNull(snackbar);

			// A label without a callback adds no action button, so the default label alone shows
			// nothing.
			var snackbarOptions = JalnovikDefaultUI.SnackbarOptions(actionLabel, onActionClick, persist);

			// The message is rendered as markup, not encoded text, so callers must pass markup
			// they intend to render.
			snackbar.Add(new MarkupString(message), Severity.Normal, snackbarOptions);
		}

		/// <summary>
		/// Displays a success message
		/// </summary>
		/// <param name="snackbar"></param>
		/// <param name="message"></param>
		/// <param name="actionLabel">this value defaults to <b>Undo</b> or if null empty</param>
		/// <param name="onActionClick"></param>
		/// <param name="persist"></param>
		/// <exception cref="ArgumentNullException"></exception>
		public static void Success([NotNull] this ISnackbar snackbar, string message, string actionLabel = "Undo", EventCallback<MouseEventArgs>? onActionClick = null, bool persist = false)
		{
			ArgumentNullException.ThrowIfNull(snackbar);

			var snackbarOptions = JalnovikDefaultUI.SnackbarOptions(actionLabel, onActionClick, persist);
			// The default "Undo" label appears only when onActionClick is supplied.
			snackbar.Add(new MarkupString(message), Severity.Success, snackbarOptions);
		}

		/// <summary>
		/// Displays an error message
		/// </summary>
		/// <param name="snackbar"></param>
		/// <param name="message"></param>
		/// <param name="actionLabel">this value defaults to <b>Retry</b> or if null empty</param>
		/// <param name="onActionClick"></param>
		/// <param name="persist"></param>
		/// <exception cref="ArgumentNullException"></exception>
		public static void Error([NotNull] this ISnackbar snackbar, string message, string actionLabel = "Retry", EventCallback<MouseEventArgs>? onActionClick = null, bool persist = false)
		{
			ArgumentNullException.ThrowIfNull(snackbar);

			var snackbarOptions = JalnovikDefaultUI.SnackbarOptions(actionLabel, onActionClick, persist);
			// Severity.Error; the "Retry" label needs a callback to appear.
			snackbar.Add(new MarkupString(message), Severity.Error, snackbarOptions);
		}

		/// <summary>
		/// Displays a warning message
		/// </summary>
		/// <param name="snackbar"></param>
		/// <param name="message"></param>
		/// <param name="actionLabel">this value defaults to <b>Action</b> or if null empty</param>
		/// <param name="onActionClick"></param>
		/// <param name="persist"></param>
		/// <exception cref="ArgumentNullException"></exception>
		public static void Warning([NotNull] this ISnackbar snackbar, string message, string actionLabel = "Action", EventCallback<MouseEventArgs>? onActionClick = null, bool persist = false)
		{
			ArgumentNullException.ThrowIfNull(snackbar);

			var snackbarOptions = JalnovikDefaultUI.SnackbarOptions(actionLabel, onActionClick, persist);
			// Same options path as the other severities; only Severity.Warning differs.
			snackbar.Add(new MarkupString(message), Severity.Warning, snackbarOptions);
		}
	}
}
