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
			__builder.AddAttribute(4, "PrimaryActions", (RenderFragment)((__builder2) =>
			{
				// The primary button needs both a delegate and a non-blank label; either one alone
				// renders nothing.
				if (OnPrimaryButtonClick.HasDelegate && !string.IsNullOrWhiteSpace(PrimaryButtonLabel))
				{
					__builder2.OpenComponent<MudButton>(5);
					// Rewraps the callback with this component as receiver, so the handler
					// triggers a re-render here.
					__builder2.AddComponentParameter(6, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnPrimaryButtonClick));
					__builder2.AddComponentParameter(7, "Variant", Variant.Outlined);
					__builder2.AddComponentParameter(8, "Color", Color.Default);
					__builder2.AddComponentParameter(9, "Class", "mt-3");
					__builder2.AddComponentParameter(10, "StartIcon", PrimaryButtonIcon);
					__builder2.AddAttribute(11, "ChildContent", (RenderFragment)((__builder3) =>
					{
						__builder3.AddContent(12, PrimaryButtonLabel);
					}));
					__builder2.CloseComponent();
				}
			}));
			__builder.AddAttribute(13, "SecondaryActions", (RenderFragment)((__builder2) =>
			{
				// Renders the link only when both href and label are set, so no link is empty or
				// without text.
				if (!string.IsNullOrWhiteSpace(SecondaryLinkHref) && !string.IsNullOrWhiteSpace(SecondaryLinkLabel))
				{
					__builder2.OpenComponent<MudLink>(14);
					__builder2.AddComponentParameter(15, "Href", SecondaryLinkHref);
					__builder2.AddComponentParameter(16, "Typo", Typo.body2);
					__builder2.AddComponentParameter(17, "Class", "mt-2");
					__builder2.AddAttribute(18, "ChildContent", (RenderFragment)((__builder3) =>
					{
						__builder3.AddContent(19, SecondaryLinkLabel);
					}));
					__builder2.CloseComponent();
				}
			}));
			__builder.AddAttribute(20, "FootNote", (RenderFragment)((__builder2) =>
			{
				// Diagnostic text is shown only when non-blank and as plain content, not markup.
				if (!string.IsNullOrWhiteSpace(DiagnosticInfo))
				{
					__builder2.OpenComponent<MudText>(21);
					__builder2.AddComponentParameter(22, "Typo", Typo.button);
					__builder2.AddComponentParameter(23, "Color", Color.Secondary);
					__builder2.AddComponentParameter(24, "Align", Align.Center);
					__builder2.AddComponentParameter(25, "Class", "mt-5");
					__builder2.AddAttribute(26, "ChildContent", (RenderFragment)((__builder3) =>
					{
						__builder3.AddContent(27, DiagnosticInfo);
					}));
					__builder2.CloseComponent();
				}
			}));
			__builder.CloseComponent();
		}
	}
}
