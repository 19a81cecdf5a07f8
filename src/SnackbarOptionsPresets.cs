/*
 * Builds per-message snackbar option callbacks that copy the shared snackbar configuration, hide
 * the icon, and optionally make the message persistent or add an action button.
 */
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using MudBlazor;

namespace Jalnovik.IxlaLix.Display
{
	public static class SnackbarOptionsPresets
	{
		public static Action<SnackbarOptions> GoogleMaterial3(string actionLabel = "", EventCallback<MouseEventArgs>? onActionClick = null, bool persist = false) => (SnackbarOptions options) =>
		{
			options.ActionVariant = Variant.Outlined;
			options.ActionColor = Color.Default;

			options.HideIcon = true;
			options.Icon = string.Empty;
			options.IconColor = Color.Inherit;
			options.IconSize = Size.Medium;
			options.CloseAfterNavigation = false;

			// Read from the shared configuration each time the callback runs, so both presets stay
			// in step.
			options.SnackbarVariant = SnackbarConfigurationPresets.GoogleMaterial3.SnackbarVariant;
			options.BackgroundBlurred = SnackbarConfigurationPresets.GoogleMaterial3.BackgroundBlurred;
			options.MaximumOpacity = SnackbarConfigurationPresets.GoogleMaterial3.MaximumOpacity;
			options.ShowTransitionDuration = SnackbarConfigurationPresets.GoogleMaterial3.ShowTransitionDuration;
			options.VisibleStateDuration = SnackbarConfigurationPresets.GoogleMaterial3.VisibleStateDuration;
			options.HideTransitionDuration = SnackbarConfigurationPresets.GoogleMaterial3.HideTransitionDuration;
			options.ShowCloseIcon = SnackbarConfigurationPresets.GoogleMaterial3.ShowCloseIcon;
			options.RequireInteraction = SnackbarConfigurationPresets.GoogleMaterial3.RequireInteraction;

			// Persist overrides two copied values: the message stays until dismissed with its
			// close icon.
			if (persist)
			{
				options.ShowCloseIcon = true;
				options.RequireInteraction = true;
			}

			// The action needs both a non-blank label and a callback, or no button is added. A
			// message with an action also closes on navigation.
			if (!string.IsNullOrWhiteSpace(actionLabel) && onActionClick.HasValue)
			{
				// Captured once per options callback, so repeat clicks on one snackbar are ignored
				// while its callback is still running.
				var actionRunning = false;

				options.CloseAfterNavigation = true;
				options.Action = actionLabel;
				options.OnClick = async snackbar =>
				{
					if (!actionRunning)
					{
						actionRunning = true;
						try
						{
							await onActionClick.Value.InvokeAsync().ConfigureAwait(false);
						}
						finally
						{
							// Reset even when the callback throws, so the button works again after a
							// failure. An ignored click leaves the flag alone.
							actionRunning = false;
						}
					}
				};
			}
		};
	}
}
