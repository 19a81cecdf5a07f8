using System.ComponentModel.DataAnnotations;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using MudBlazor;

namespace Jalnovik.IxlaLix.Display
{
	/// <summary>
	/// Reusable Page State for an unexpected error
	/// </summary>
	public class ApplicationErrorState : ComponentBase
	{
		/// <summary>
		/// Title for the state page
		/// </summary>
		[Parameter]
		[Required(AllowEmptyStrings = false)]
		public string Title { get; set; } = Resources.StateComponentResource.ApplicationErrorState_Title;

		/// <summary>
		/// Message to explain the error
		/// </summary>
		[Parameter]
		[Required(AllowEmptyStrings = false)]
		public MarkupString Body { get; set; } = new(Resources.StateComponentResource.ApplicationErrorState_Body);

		/// <summary>
		/// <para> An image to show above the title </para>
		/// <para>
		///		<b>NOTE: </b>
		///	We recommend that any custom image is transparent and dimensions are <b>420/112</b>. This is used to emphasize the main content in some States
		/// </para>
		/// </summary>
		[Parameter]
		public string Image { get; set; } = string.Empty;

		/// <summary>
		/// Primary Button Label
		/// </summary>
		[Parameter]
		public string PrimaryButtonLabel { get; set; } = string.Empty;

		/// <summary>
		/// Primary Button Icon
		/// </summary>
		[Parameter]
		public string PrimaryButtonIcon { get; set; } = string.Empty;

		/// <summary>
		/// Primary Button Click Event
		/// </summary>
		[Parameter]
		public EventCallback<MouseEventArgs> OnPrimaryButtonClick { get; set; }

		/// <summary>
		/// Secondary Button Href
		/// </summary>
		[Parameter]
		public string SecondaryLinkHref { get; set; } = string.Empty;

		/// <summary>
		/// Secondary Button Label
		/// </summary>
		[Parameter]
		public string SecondaryLinkLabel { get; set; } = string.Empty;

		/// <summary>
		/// Diagnostic Info
		/// </summary>
		[Parameter]
		public string DiagnosticInfo { get; set; } = string.Empty;

		/// <summary>
		/// Delegates layout to StateComponent and fills its three action and footnote slots.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder __builder)
		{
			__builder.OpenComponent<StateComponent>(0);
			__builder.AddComponentParameter(1, "Title", Title);
			__builder.AddComponentParameter(2, "Body", Body);
			__builder.AddComponentParameter(3, "Image", Image);
			__builder.AddAttribute(4, "PrimaryActions", (RenderFragment)(actions =>
			{
				// The primary button needs both a delegate and a non-blank label; either one alone
				// renders nothing.
				if (OnPrimaryButtonClick.HasDelegate && !string.IsNullOrWhiteSpace(PrimaryButtonLabel))
				{
					actions.OpenComponent<MudButton>(5);
					// Rewraps the callback with this component as receiver, so the handler
					// triggers a re-render here.
					actions.AddComponentParameter(6, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnPrimaryButtonClick));
					actions.AddComponentParameter(7, "Variant", Variant.Outlined);
					actions.AddComponentParameter(8, "Color", Color.Default);
					actions.AddComponentParameter(9, "Class", "mt-3");
					actions.AddComponentParameter(10, "StartIcon", PrimaryButtonIcon);
					actions.AddAttribute(11, "ChildContent", (RenderFragment)(content =>
					{
						content.AddContent(12, PrimaryButtonLabel);
					}));
					actions.CloseComponent();
				}
			}));
			__builder.AddAttribute(13, "SecondaryActions", (RenderFragment)(links =>
			{
				// Renders the link only when both href and label are set, so no link is empty or
				// without text.
				if (!string.IsNullOrWhiteSpace(SecondaryLinkHref) && !string.IsNullOrWhiteSpace(SecondaryLinkLabel))
				{
					links.OpenComponent<MudLink>(14);
					links.AddComponentParameter(15, "Href", SecondaryLinkHref);
					links.AddComponentParameter(16, "Typo", Typo.body2);
					links.AddComponentParameter(17, "Class", "mt-2");
					links.AddAttribute(18, "ChildContent", (RenderFragment)(content =>
					{
						content.AddContent(19, SecondaryLinkLabel);
					}));
					links.CloseComponent();
				}
			}));
			__builder.AddAttribute(20, "FootNote", (RenderFragment)(footNote =>
			{
				// Diagnostic text is shown only when non-blank and as plain content, not markup.
				if (!string.IsNullOrWhiteSpace(DiagnosticInfo))
				{
					footNote.OpenComponent<MudText>(21);
					footNote.AddComponentParameter(22, "Typo", Typo.button);
					footNote.AddComponentParameter(23, "Color", Color.Secondary);
					footNote.AddComponentParameter(24, "Align", Align.Center);
					footNote.AddComponentParameter(25, "Class", "mt-5");
					footNote.AddAttribute(26, "ChildContent", (RenderFragment)(content =>
					{
						content.AddContent(27, DiagnosticInfo);
					}));
					footNote.CloseComponent();
				}
			}));
			__builder.CloseComponent();
		}
	}
}
