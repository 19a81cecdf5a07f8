/*
 * Two shared dialog option presets: both are centered, extra-small and full-width, have no close
 * button and close with Escape. They differ only in backdrop clicking.
 */
using MudBlazor;

namespace Jalnovik.IxlaLix.Display;

public static class DialogOptionsPresets
{
	public readonly static DialogOptions GoogleMaterial3 = new()
	{
		CloseButton = false,
		CloseOnEscapeKey = true,
		BackdropClick = true,
		NoHeader = false,
		Position = DialogPosition.Center,
		MaxWidth = MaxWidth.ExtraSmall,
		FullWidth = true,
		FullScreen = false
	};

	/// <summary>
	/// Backdrop clicks leave this dialog open.
	/// </summary>
	public readonly static DialogOptions GoogleMaterial3BackdropClick = new()
	{
		CloseButton = false,
		CloseOnEscapeKey = true,
		BackdropClick = false,
		NoHeader = false,
		Position = DialogPosition.Center,
		MaxWidth = MaxWidth.ExtraSmall,
		FullWidth = true,
		FullScreen = false
	};
}
