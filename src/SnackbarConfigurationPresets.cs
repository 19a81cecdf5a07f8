/*
 * One shared snackbar configuration: one bottom-centered snackbar at a time, duplicates
 * suppressed, visible 10 seconds with 250 ms transitions, no close icon, kept across navigation.
 */
using MudBlazor;

namespace Jalnovik.IxlaLix.Display
{
	public static class SnackbarConfigurationPresets
	{
		public readonly static SnackbarConfiguration GoogleMaterial3 = new()
		{
			PositionClass = Defaults.Classes.Position.BottomCenter,
			MaxDisplayedSnackbars = 1,
			NewestOnTop = true,
			PreventDuplicates = true,
			SnackbarVariant = Variant.Text,
			BackgroundBlurred = true,
			MaximumOpacity = 100,
			ShowCloseIcon = false,
			ShowTransitionDuration = 250,
			VisibleStateDuration = 10000,
			HideTransitionDuration = 250,
			RequireInteraction = false,
			ClearAfterNavigation = false
		};
	}
}
