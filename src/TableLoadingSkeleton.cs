using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using MudBlazor;
using MudBlazor.Utilities;

namespace Jalnovik.IxlaLix.Display
{
	/// <summary>
	/// <para>
	///		A table skeleton component based upon MudTable, to render a placeholder while data is loading.
	/// </para>
	///	<para>
	///		Unlike <see cref="TableLoading"/>, this loading skeleton attempts to mimic the latter settings of <see cref="MudTable"/>
	/// </para>
	/// </summary>
	public class TableLoadingSkeleton : MudComponentBase
	{
		/// <summary>
		/// Fallback counts used until OnInitialized clamps the parameters.
		/// </summary>
		int row = 3;
		int column = 3;

		/// <summary>
		/// Elevation of the table.
		/// </summary>
		[Parameter]
		[Category("Appearance")]
		public int Elevation { get; set; } = 1;

		/// <summary>
		/// If true, rows are highlighted when hovered.
		/// </summary>
		[Parameter]
		[Category("Appearance")]
		public bool Hover { get; set; }

		/// <summary>
		/// If true, square edges will be used.
		/// </summary>
		[Parameter]
		[Category("Appearance")]
		public bool Square { get; set; }

		/// <summary>
		/// If true, spacing within the table's cell will be denser.
		/// </summary>
		[Parameter]
		[Category("Appearance")]
		public bool Dense { get; set; }

		/// <summary>
		/// If true, the container of the table will be outlined.
		/// </summary>
		[Parameter]
		[Category("Appearance")]
		public bool Outlined { get; set; }

		/// <summary>
		/// If true, the table will display a border on the external left and right edges, and outline along both sides of its header and footer.
		/// </summary>
		[Parameter]
		[Category("Appearance")]
		public bool Bordered { get; set; }

		/// <summary>
		/// If true, every other table row will have a light background color.
		/// </summary>
		[Parameter]
		[Category("Appearance")]
		public bool Striped { get; set; }

		/// <summary>
		/// <para>
		/// If true, table header stays into view at the top when scrolling.
		/// </para>
		/// <para>
		/// Limitations: the table container requires a fixed height (style), and the header must not have special styles such as border-collapse or sticky-positioning.
		/// </para>
		/// </summary>
		[Parameter]
		[Category("Appearance")]
		public bool FixedHeader { get; set; }

		/// <summary>
		/// Summarised skeleton load
		/// </summary>
		protected override void OnInitialized()
		{
			// Row is clamped to 1–50 and Col to 3–10, so Row 0 renders one row and Col 20 renders
			// ten columns. Clamping runs once at initialization only, so later parameter changes
			// are not reflected.
			row = Row.SetRangeValue(min: MinRow, max: MaxRow);
			column = Col.SetRangeValue(min: MinCol, max: MaxCol);
		}

		/// <summary>
		/// Elevation is applied only when not outlined, because the outlined style replaces the
		/// shadow.
		/// </summary>
		protected string Classname =>
			new CssBuilder("mud-table mud-simple-table")
				.AddClass("mud-table-dense", Dense)
				.AddClass("mud-table-hover", Hover)
				.AddClass("mud-table-bordered", Bordered)
				.AddClass("mud-table-outlined", Outlined)
				.AddClass("mud-table-striped", Striped)
				.AddClass("mud-table-square", Square)
				.AddClass("mud-table-sticky-header", FixedHeader)
				.AddClass($"mud-elevation-{Elevation}", !Outlined)
				.AddClass(Class)
			.Build();

		/// <summary>
		/// Number of columns to display.
		/// </summary>
		[Parameter]
		public int Col { get; set; }

		/// <summary>
		/// Number of rows to display.
		/// </summary>
		[Parameter]
		public int Row { get; set; }

		/// <summary>
		/// Minimum rows to load.
		/// </summary>
		private const int MinRow = 1;

		/// <summary>
		/// Maximum rows to load.
		/// </summary>
		private const int MaxRow = 50;

		/// <summary>
		/// Minimum columns to load.
		/// </summary>
		private const int MinCol = 3;

		/// <summary>
		/// Maximum columns to load.
		/// </summary>
		private const int MaxCol = 10;

		/// <summary>
		/// Sequence numbers are fixed per source position, as the render tree diff requires; loops
		/// reuse the same numbers for each row and cell.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder __builder)
		{
			__builder.OpenElement(0, "div");
			__builder.AddAttribute(1, "class", Classname);
			__builder.AddAttribute(2, "style", Style);
			// Produces row × column skeleton cells, for example 3 × 3 gives nine.
			for (var rowIndex = 0; rowIndex < row; rowIndex++)
			{
				__builder.OpenElement(3, "div");
				__builder.AddAttribute(4, "class", "d-flex flex-wrap gap-4 px-3");
				for (var columnIndex = 0; columnIndex < column; columnIndex++)
				{
					__builder.OpenElement(5, "div");
					__builder.AddAttribute(6, "class", "flex-auto py-3");
					__builder.OpenComponent<MudSkeleton>(7);
					__builder.AddComponentParameter(8, "Width", "100%");
					__builder.CloseComponent();
					__builder.CloseElement();
				}
				__builder.CloseElement();
			}
			__builder.CloseElement();
		}
	}
}
