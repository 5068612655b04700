using System;
using Xamarin.Forms;

namespace Shared.CustomControls
{
	// Creating this custom view allows us to plug into the backbutton and
	// handle specific cases (ie dialogs, errors) more easily.

	public class BackOverrideContentPage : ContentPage
	{
		/// <summary>
		/// Nothing in this class runs this action or reads the flag below; both are only stored for
		/// the code that handles the back press.
		/// </summary>
		public Action CustomBackButtonAction { get; set; }

		/// <summary>
		/// Defaults to false, so the back button behaves normally until a page turns the override
		/// on.
		/// </summary>
		public static readonly BindableProperty EnableBackButtonOverrideProperty =
			BindableProperty.Create(
				propertyName: "EnableBackButtonOverride",
				returnType: typeof(bool),
				declaringType: typeof(BackOverrideContentPage),
				defaultValue: default(bool),
				defaultBindingMode: BindingMode.TwoWay);

		public bool EnableBackButtonOverride
		{
			get { return (bool)GetValue(EnableBackButtonOverrideProperty); }
			set { SetValue(EnableBackButtonOverrideProperty, value); }
		}
	}
}
