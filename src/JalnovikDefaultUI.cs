using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using MudBlazor;

using Jalnovik.IxlaLix.Display;

namespace Jalnovik.IxlaLix.Core;

/// <summary>
/// The default look of the library's dialogs and snackbars: one name for the shared presets.
/// </summary>
public static class JalnovikDefaultUI
{
	/// <summary>
	/// <see cref="DialogOptionsPresets.GoogleMaterial3"/>: a backdrop click closes the dialog.
	/// </summary>
	public static DialogOptions DialogOptions => DialogOptionsPresets.GoogleMaterial3;

	/// <summary>
	/// <see cref="DialogOptionsPresets.GoogleMaterial3BackdropClick"/>: a backdrop click does not close the dialog.
	/// </summary>
	public static DialogOptions DialogOptionsBackdropClick => DialogOptionsPresets.GoogleMaterial3BackdropClick;

	/// <summary>
	/// Per-message options from <see cref="SnackbarOptionsPresets.GoogleMaterial3"/>.
	/// </summary>
	public static Action<SnackbarOptions> SnackbarOptions(string actionLabel, EventCallback<MouseEventArgs>? onActionClick, bool persist) =>
		SnackbarOptionsPresets.GoogleMaterial3(actionLabel, onActionClick, persist);
}
