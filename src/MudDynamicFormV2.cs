using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Reflection;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using MudBlazor;

namespace Jalnovik.IxlaLix.Inputs.DynamicForms
{
	/// <summary>
	/// Dynamically create a form based upon a class model: one MudBlazor input per public read-write
	/// property of <typeparamref name="T"/>, in declaration order, validated by its DataAnnotations.
	/// </summary>
	/// <typeparam name="T">The form model type.</typeparam>
	public class MudDynamicFormV2<T> : ComponentBase
	{
		private static readonly Type[] NumberTypes = [typeof(int), typeof(long), typeof(double), typeof(decimal)];

		private static readonly MethodInfo AddFieldMethod = typeof(MudDynamicFormV2<T>).GetMethod(nameof(AddField), BindingFlags.NonPublic | BindingFlags.Instance);

		/// <summary>
		/// The model's fields, found once per model type: each public read-write property with an
		/// input, and AddField for the input's value type (DateTime? for MudDatePicker).
		/// </summary>
		private static readonly (PropertyInfo Property, Type InputType, MethodInfo AddField)[] Fields = typeof(T)
			.GetProperties(BindingFlags.Public | BindingFlags.Instance)
			.Where(property => property.GetMethod?.IsPublic == true && property.SetMethod?.IsPublic == true && property.GetIndexParameters().Length == 0)
			.Select(property => (Property: property, InputType: InputType(property.PropertyType)))
			.Where(field => field.InputType != null)
			.Select(field => (field.Property, field.InputType, AddFieldMethod.MakeGenericMethod(field.InputType == typeof(MudDatePicker) ? typeof(DateTime?) : field.Property.PropertyType)))
			.ToArray();

		private EditContext editContext;

		/// <summary>
		/// The object the inputs read from and write back into.
		/// </summary>
		[Parameter]
		public T Model { get; set; }

		/// <summary>
		/// Called with the form's EditContext when a valid form is submitted.
		/// </summary>
		[Parameter]
		public EventCallback<EditContext> OnSubmit { get; set; }

		/// <summary>
		/// Whether a cancel button is shown beside the submit button.
		/// </summary>
		[Parameter]
		public bool ShowCancelButton { get; set; }

		/// <summary>
		/// Called with the form's EditContext when the cancel button is clicked.
		/// </summary>
		[Parameter]
		public EventCallback<EditContext> OnCancel { get; set; }

		/// <summary>
		/// The address of the page that shows the form.
		/// </summary>
		[Parameter]
		public string CurrentPageUrl { get; set; }

		protected override void OnParametersSet()
		{
			// A new model gets a new EditContext, so no validation state carries over to it.
			if (!ReferenceEquals(editContext?.Model, Model))
			{
				editContext = new EditContext(Model);
			}
		}

		/// <summary>
		/// The input for a property type, or null for a type the form leaves out.
		/// </summary>
		private static Type InputType(Type type)
		{
			var underlying = Nullable.GetUnderlyingType(type) ?? type;

			if (type == typeof(string)) return typeof(MudTextField<string>);
			if (NumberTypes.Contains(underlying)) return typeof(MudNumericField<>).MakeGenericType(type);
			if (type == typeof(bool)) return typeof(MudCheckBox<bool>);
			if (underlying == typeof(DateTime)) return typeof(MudDatePicker);
			if (type.IsEnum) return typeof(MudSelect<>).MakeGenericType(type);
			return null;
		}

		/// <summary>
		/// Renders one input bound to <paramref name="property"/>. TValue is the input's value type:
		/// the property's own type, or DateTime? for MudDatePicker.
		/// </summary>
		private void AddField<TValue>(RenderTreeBuilder builder, PropertyInfo property, Type inputType)
		{
			var isDate = inputType == typeof(MudDatePicker);

			builder.OpenComponent(0, inputType);
			builder.AddComponentParameter(1, "Label", property.GetCustomAttribute<DisplayAttribute>()?.GetName() ?? property.Name);
			builder.AddComponentParameter(2, isDate ? "Date" : "Value", (TValue)property.GetValue(Model));
			builder.AddComponentParameter(3, isDate ? "DateChanged" : "ValueChanged", EventCallback.Factory.Create<TValue>(this, value => property.SetValue(Model, value)));
			// For must be a plain accessor of the input's value type, which a DateTime property
			// cannot give MudDatePicker (DateTime?), so only that case goes without it.
			if (property.PropertyType == typeof(TValue))
			{
				builder.AddComponentParameter(4, "For", Expression.Lambda<Func<TValue>>(Expression.Property(Expression.Constant(Model), property)));
			}
			if (typeof(TValue).IsEnum)
			{
				builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(items =>
				{
					foreach (TValue item in Enum.GetValues(typeof(TValue)))
					{
						items.OpenComponent<MudSelectItem<TValue>>(6);
						items.AddComponentParameter(7, "Value", item);
						items.CloseComponent();
					}
				}));
			}
			builder.CloseComponent();
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<EditForm>(0);
			builder.AddComponentParameter(1, "EditContext", editContext);
			builder.AddComponentParameter(2, "OnValidSubmit", OnSubmit);
			builder.AddComponentParameter(3, "ChildContent", (RenderFragment<EditContext>)(context => form =>
			{
				form.OpenComponent<DataAnnotationsValidator>(4);
				form.CloseComponent();

				foreach (var field in Fields)
				{
					// Each field is its own region, so its sequence numbers start afresh.
					form.OpenRegion(5);
					field.AddField.Invoke(this, [form, field.Property, field.InputType]);
					form.CloseRegion();
				}

				form.OpenComponent<MudStack>(6);
				form.AddComponentParameter(7, "Row", true);
				form.AddComponentParameter(8, "Justify", Justify.FlexEnd);
				form.AddComponentParameter(9, "Class", "mt-4");
				form.AddComponentParameter(10, "ChildContent", (RenderFragment)(actions =>
				{
					if (ShowCancelButton)
					{
						actions.OpenComponent<MudButton>(11);
						actions.AddComponentParameter(12, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnCancel.InvokeAsync(context)));
						actions.AddComponentParameter(13, "Color", Color.Default);
						actions.AddComponentParameter(14, "ChildContent", (RenderFragment)(label => label.AddContent(15, "Cancel")));
						actions.CloseComponent();
					}

					actions.OpenComponent<MudButton>(16);
					actions.AddComponentParameter(17, "ButtonType", ButtonType.Submit);
					actions.AddComponentParameter(18, "Color", Color.Primary);
					actions.AddComponentParameter(19, "ChildContent", (RenderFragment)(label => label.AddContent(20, "Submit")));
					actions.CloseComponent();
				}));
				form.CloseComponent();
			}));
			builder.CloseComponent();
		}
	}
}
